using UnityEngine;

public class TextReplacer : MonoBehaviour {

	public UILabel UILABEL; // Текст
	int language; // Текущий язык
	public string ODK_TEXT = string.Empty;
	public string ENGLISH_TEXT  = string.Empty;
	public string PTBR_TEXT  = string.Empty;
	public string ES_TEXT  = string.Empty;
	public string FR_TEXT  = string.Empty;

	public bool Language = true;

	// Update is called once per frame
	void Update () {
		// language starts at 0, so with LANGUAGE 0 nothing runs and the label keeps its authored
		// text; each later change is applied once.
		if (language != BaseLogic.LANGUAGE) {
			if (!UILABEL) {
				UILABEL = GetComponent<UILabel>();
			}
			
			// fb.com forces English whatever LANGUAGE is; vk.com leaves the text untouched.
			if (BaseLogic.game_mode == "vk.com") {
				// Для ВКонтакте перевод не производится
			}else if (BaseLogic.LANGUAGE == 1 || BaseLogic.game_mode == "fb.com") {
				// English
				if (UILABEL) { UILABEL.text = ENGLISH_TEXT; }
				
			}else if (BaseLogic.LANGUAGE == 2) {
				// Portugal
				if (UILABEL) { UILABEL.text = PTBR_TEXT; }
				
			}else if (BaseLogic.LANGUAGE == 3) {
				// Spain
				if (UILABEL) { UILABEL.text = ES_TEXT; }
				
			}else if (BaseLogic.LANGUAGE == 4) {
				// France
				if (UILABEL) { UILABEL.text = FR_TEXT; }
				
			}else{
				// With Language true, the fallback keeps the current text instead of ODK_TEXT.
				if (!Language) {
					if (UILABEL) { UILABEL.text = ODK_TEXT; }
				}
			}
			// Язык изменился, обновляем переменную текущего выбраного языка
			language = BaseLogic.LANGUAGE;
		}
	}
}
