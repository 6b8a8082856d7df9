namespace spsyn{
	/// <summary>
	/// Speech text.
	/// テキスト読み上げに用いるクラス。
	/// イメージとしては
	/// ("こんにちは", SpeechTextOption.TEXT, 0) みたいな感じで使う
	/// </summary>
	internal class SpeechText{
		public string text;
		public SpeechTextOption option;
		public int val;
		/// <summary>
		/// The parameterless form yields an empty TEXT entry with val 0, never null text.
		/// </summary>
		public SpeechText() : this("", SpeechTextOption.TEXT, 0){
		}
		// initialize
		public SpeechText(string text, SpeechTextOption option, int val){
			this.text = text; this.option = option; this.val = val;
		}
	}
}
