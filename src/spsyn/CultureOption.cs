namespace spsyn{
	/// <summary>
	/// Culture option.
	/// SapiにinitするWindowsの音声のバリエーションを指定する
	/// 
	/// The setting of Windows speech voice when init Sapi
	/// </summary>
	public enum CultureOption{
		/// <summary>
		/// Underlying values follow declaration order: ENG is 0, JPN 1, OTHERS 2.
		/// </summary>
		ENG, JPN, OTHERS
	}
}
