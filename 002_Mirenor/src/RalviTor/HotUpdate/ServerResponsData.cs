/*
 * Plain holders for the version server's JSON reply, filled field by field by PTUpdateInfo's
 * parser.
 */
using System.Collections.Generic;

namespace RalviTor.HotUpdate
{
	public class ServerResponsData
	{
		public string http_code;
		public string name;
		public string version_latest;
		public string ver_res_latest;
		public string server_resource_online;
		public string server_resource_online_ip;
		public string server_resource_local_ip;
		/// <summary>
		/// Starts as an empty list so the parser can add entries directly.
		/// </summary>
		public List<ResData> resource=new List<ResData>();

	}
	public class ResData
	{
		public string version_res_current;
		public string version_res_next;
		public string path_resource;
		public bool force_update;
		public string status;
		public string data_custom;
	}
	
}
