namespace RalviTor.AssetBundles
{
	/// <summary>
	/// Returned by AssetBundleManager.Initialize: on its first step it reads the manifest bundle
	/// and is done; Succeeded tells whether the manifest was found.
	/// </summary>
	public class AssetBundleLoadManifestOperation : AssetBundleLoadOperation
	{
		string m_ManifestPath;
		bool m_Done;
		bool m_Succeeded;

		public AssetBundleLoadManifestOperation(string manifestPath)
		{
			m_ManifestPath = manifestPath;
		}

		public bool Succeeded
		{
			get { return m_Succeeded; }
		}

		public override bool Update()
		{
			if (!m_Done)
			{
				m_Succeeded = AssetBundleManager.LoadManifest(m_ManifestPath);
				m_Done = true;
			}
			return false;
		}

		public override bool IsDone()
		{
			return m_Done;
		}
	}
}
