// Stand-in for NGUI's Localization (the 2.x component the game reaches through Localization.instance).
// A language is the text asset <Language> loaded with Resources.Load (the file src/Resources/<Language>.txt),
// in NGUI's format: one "key = value" a line, "//" lines skipped, "\n" in a value read as a line break.
// Get(key) gives the loaded language's text, or the key itself when there is none.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInst;
	public string startingLanguage = "English";
	string mLanguage;
	readonly Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	public static Localization instance
	{
		get
		{
			if (mInst == null)
			{
				mInst = FindObjectOfType<Localization>();
				if (mInst == null)
				{
					GameObject go = new GameObject("_Localization");
					DontDestroyOnLoad(go);
					mInst = go.AddComponent<Localization>();
				}
			}
			return mInst;
		}
	}

	// as NGUI's: the first one lives on through the levels (the language chosen in the menu stays), later ones go
	void Awake()
	{
		if (mInst == null)
		{
			mInst = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (mInst != this)
			Destroy(gameObject);
	}

	// setting it loads that language's file; a language with no file leaves no texts (Get answers the keys)
	public string currentLanguage
	{
		get
		{
			if (mLanguage == null)
				currentLanguage = startingLanguage;
			return mLanguage;
		}
		set
		{
			if (mLanguage == value)
				return;
			mLanguage = startingLanguage = value;
			mDictionary.Clear();
			TextAsset asset = string.IsNullOrEmpty(value) ? null : Resources.Load(value, typeof(TextAsset)) as TextAsset;
			if (asset == null)
				return;
			foreach (string line in asset.text.Split('\n'))
			{
				if (line.StartsWith("//"))
					continue;
				string[] split = line.TrimEnd('\r').Split(new[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
				if (split.Length == 2)
					mDictionary[split[0].Trim()] = split[1].Trim().Replace("\\n", "\n");
			}
		}
	}

	public string Get(string key)
	{
		if (mLanguage == null)
			currentLanguage = startingLanguage;
		string val;
		return mDictionary.TryGetValue(key, out val) ? val : key;
	}
}
