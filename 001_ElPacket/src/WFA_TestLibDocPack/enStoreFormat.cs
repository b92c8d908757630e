namespace WFA_TestLibDocPack
{
	/// Form of store
	public enum enStoreFormat : int
	{
		/// undefined
		enStoreFormatUndefined = 0,
		/// text - plain text
		enStoreFormatText = 1,
		/// hex - в кодировке hex
		enStoreFormatHex = 2,
		/// B64 -  в кодировке BASE64
		enStoreFormatB64 = 4,
		/// XZip
		enStoreFormatXZip = 12,
	}
}
