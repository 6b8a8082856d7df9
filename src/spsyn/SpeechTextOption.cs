namespace spsyn{
	/// <summary>
	/// Speech text option.
	/// 読み上げる文字列が、
	/// "text" であるか、"SSML"であるか、"break(ms)"であるかをあらわす
	/// 
	/// Enum for differ if the Speech List will be set
	/// as a "text", a "SSML", or a "break"
	/// </summary>
	public enum SpeechTextOption{
		/// <summary>
		/// TEXT comes first, so it is also default(SpeechTextOption), value 0.
		/// </summary>
		TEXT, SSML, BREAK
	}
}
