namespace Mirenor.TalnoDex
{
    /// <summary>
    /// PlayerPrefs keys that carry ids.
    /// </summary>
    public static class PlayerPrefsKeys
    {
        /// <summary>
        /// Goods id of the story last played for a book, e.g. "12_storyMusicPlayRecord".
        /// </summary>
        public static string GetStoryMusicPlayRecordKey(int bookId)
        {
            return bookId + "_storyMusicPlayRecord";
        }

        /// <summary>
        /// Set while the paid music file of a book's goods is downloading, e.g. "12_3_musicFile".
        /// </summary>
        public static string GetMusicFileKey(int bookId, int goodsId)
        {
            return bookId + "_" + goodsId + "_musicFile";
        }

        /// <summary>
        /// Url of the advertisement image cached on the device.
        /// </summary>
        public static string GetAdsImageKey()
        {
            return "adsImageUrl";
        }
    }
}
