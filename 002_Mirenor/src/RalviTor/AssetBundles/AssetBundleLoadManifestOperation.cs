namespace RalviTor.AssetBundles
{
	/// <summary>
	/// Returned by AssetBundleManager.Initialize: on its first step it reads the manifest bundle
	/// and is done.
	/// </summary>
	public class AssetBundleLoadManifestOperation : AssetBundleLoadOperation
	{
		string m_ManifestPath;
		bool m_Done;

		public AssetBundleLoadManifestOperation(string manifestPath)
		{
			m_ManifestPath = manifestPath;
		}

		public override bool Update()
		{
			if (!m_Done)
			{
				AssetBundleManager.LoadManifest(m_ManifestPath);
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
