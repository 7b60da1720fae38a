/*
 * Shows only the children whose names end in the current language's suffix, "@cn" for Chinese and
 * "@en" for anything else, and hides the rest. The language comes from settings in the editor and
 * from the system language on devices, with Android overriding it by channel.
 */
using UnityEngine;
using TORVILOR;

public class SwitchObjectByLanguage : MonoBehaviour {
	    public static string GetLanguage()
    {
         string language = "english";
        //check language
        if(Application.isEditor){
            language = SettingReader.ScriptableObject.Language.ToString().ToLower();
        }else{
            if(Application.systemLanguage == SystemLanguage.ChineseSimplified ||
                        Application.systemLanguage == SystemLanguage.ChineseTraditional ||
                        Application.systemLanguage == SystemLanguage.Chinese){
                language = "chinese";
            }

            //adjust language by channel
            if(Application.platform == RuntimePlatform.Android){
                // On Android the channel's language replaces both the stored setting and the
                // system-language result.
                SystemLanguage sysLang = WJChannelUtils.GetLanguageByChannel();
                SettingReader.ScriptableObject.Language = sysLang;
                language = SettingReader.ScriptableObject.Language.ToString().ToLower();
            }
        }

        return language;
    }
    void Awake () {		
		// Children with neither suffix are hidden in either language.
		for(int a=0;a<gameObject.transform.childCount;a++)
		{
			Transform child = gameObject.transform.GetChild(a);
			if(GetLanguage() == "chinese")
			{				
				if(child.name.EndsWith("@cn"))
				{
					child.gameObject.SetActive(true);
				}
				else
				{
					child.gameObject.SetActive(false);
				}				
			}else
			{				
				if(child.name.EndsWith("@en"))
				{					
					child.gameObject.SetActive(true);					
				}else
				{					
					child.gameObject.SetActive(false);
				}
			}
		}
	}

	public GameObject GetTargetLanguageObject(string name)
	{
		string lan = null;
		if(GetLanguage() == "chinese")
		{				
			lan = "@cn";
		}else
		{							
			lan = "@en";
		}
		// If no child has that name and suffix, Find returns null and reading gameObject throws.
		return gameObject.transform.Find(name+lan).gameObject;
	}
}
