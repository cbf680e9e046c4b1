/*
 * Holds the game's static data table, decoded from the HSSD asset bundle, and offers lookups over
 * it. Load reads the bundle's HSSD text asset as Thrift binary into HssdData, then unloads the
 * bundle; later calls do nothing. The lookup methods scan Data linearly and need Load to have run
 * first, since Data is null until then.
 */
using Thrift.Transport;
using RalviTor.AssetBundles;
using Thrift.Protocol;
using UnityEngine;
using RalviTor.Core;
using Mirenor.TalnoDex.Hssd;
using Mirenor.TalnoDex;


namespace Mirenor.TalnoDex
{
    public class HssdManager : Singleton<HssdManager>
    {

        public HssdManager()
        {


        }



        private HssdData _data;

        public HssdData Data
        {
            get{
				return _data;
            }
        }


        public void Load()
        {
			if (_data == null)
			{
				PTResourceManager.Instance.Initialize();
				PTResourceManager.Instance.LoadAssetBundle("HSSD", false);
				TextAsset ta = PTResourceManager.Instance.LoadAsset<TextAsset>("HSSD", "HSSD");
				TMemoryBuffer buf = new TMemoryBuffer(ta.bytes);
				TBinaryProtocol protocol = new TBinaryProtocol(buf);
				_data = new HssdData();
				_data.Read(protocol);
				PTResourceManager.UnloadAssetBundle("HSSD", false);
			}
        }

		public BookSD getBookSDByBookId(int bookId){
            foreach(BookSD bsd in Data.Books.Values)
            {
                if (bsd.BookId == bookId)
                {
                    return bsd;
                }
            }
            return null;
        }

        /// <summary>
        /// Each book's Roles holds keys into Data.Roles. Returns the first book whose listed role
        /// has the given RoleId, or -1 when none matches.
        /// </summary>
        public int getBookIdByRoleId(int roleId)
        {
            foreach (BookSD bsd in Data.Books.Values)
            {
                foreach(int tmpid in bsd.Roles){
                    if (Data.Roles[tmpid].RoleId == roleId)
                    {
                        return bsd.BookId;
                    }
                }
            }
            return -1;
        }

        public RoleSD getRoleSDByRoleId(int roleId)
        {
            foreach (RoleSD rsd in Data.Roles.Values)
            {
                if(rsd.RoleId == roleId){
                    return rsd;
                }
            }
            return null;
        }


    }
}
