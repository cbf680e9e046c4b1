/*
 * Holds one downloadable resource entry from a resource config: name, path, content hash and byte
 * size, plus a success flag.
 */
namespace RalviTor.HotUpdate
{
	public class ResItem
	{
		string mPath;
		string mName;
		string mHash;
		int mSize;

		//热更下载是否成功
		bool mUpdateSucceed;

		/// <summary>
		/// Copies path, name, hash and size into a new item; UpdateSucceed is not copied and starts
		/// false.
		/// </summary>
		public static ResItem Clone(ResItem resItem)
		{
			ResItem result = new ResItem();
			result.Path = resItem.Path;
			result.Name = resItem.Name;
			result.Hash = resItem.Hash;
			result.mSize = resItem.mSize;
			return result;
		}
		
		/// <summary>
		/// Two items count as equal when their hashes match, whatever their name, path or size.
		/// </summary>
		public bool EqualTo(ResItem resItem)
		{
			if(this.mHash == resItem.Hash)
				return true;
			else 
				return false;
		}
		
		public string Path
		{
			get{
				return mPath;
			}
			set{
				mPath = value;
			}
		}
		
		public string Name
		{
			get{
				return mName;
			}
			set{
				mName = value;
			}
		}
		
		public string Hash
		{
			get{
				return mHash;
			}
			set{
				mHash = value;
			}
		}
		
		public int Size
		{
			get{
				return mSize;
			}
			set{
				mSize = value;
			}
		}

		public bool UpdateSucceed
		{
			get
			{
				return mUpdateSucceed;
			}

			set
			{
				mUpdateSucceed = value;
			}
		}
		
		public static ResItem GetLocalItem()
		{
			return null;
		}
	}
}
