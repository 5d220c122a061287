/*
 * Keeps the application's UI language as shared static state, applies it to the current thread's
 * UI culture, and reads strings from MainForm's resources in that culture. At startup
 * SetDefaultLanguage() takes the saved setting, or the Windows UI language when the setting is
 * empty. It passes the chosen code to SetDefaultLanguage(string), which sets the culture, saves
 * the code to the settings and the INI file, and calls SwitchLanguage(string) to update m_curLan.
 * SwitchLanguage(Language) takes the same path, and SwitchLanguage(string) maps any code other
 * than "zh-CN", "en" or "zh-TW" to zh-CN.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace SoldeMex
{
	public class LanguageResx
	{
        /// <summary>
        /// Shared current language. GetLanguage reads it, and GetLocalLanguage and both
        /// SwitchLanguage overloads overwrite it.
        /// </summary>
        public static Language m_curLan = Language.CN;
        /// <summary>
        /// Cached Windows UI language code. Null means it has not been read yet; GetLocalLanguage
        /// fills it on the first call, so later calls skip the Windows query.
        /// </summary>
        public static string m_sysLan = null;
        public static string m_defaultLan = "zh-CN";
        /// <summary>
        /// Resource lookups here follow the calling thread's CurrentUICulture, so results change
        /// only after that thread's culture is switched.
        /// </summary>
        public static System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));

		public static string GetLanResx(string key)
		{
			Language cur = m_curLan;
            string set = LanguageResx.m_sysLan;
            // GetString uses the current UI culture, falls back through parent cultures to the
            // neutral resources, and returns null when the key is found nowhere.
            string result = res.GetString(key);
			
			return result;
        }
        
        /// <summary>
        /// 程序启动时根据配置文件是否存在设置程序语言
        /// </summary>
        public static void SetDefaultLanguage() 
        {
            m_defaultLan = Properties.Settings.Default.DefaultLanguage;
            if (string.IsNullOrEmpty(m_defaultLan))
            {
                // GetLocalLanguage runs twice here. The second call reuses the cached m_sysLan, so
                // both calls yield the same code.
                LanguageResx.SetDefaultLanguage(LanguageResx.GetLocalLanguage());
                DataInfoManager.IniWriteValue("LoginSetting", "language", LanguageResx.GetLocalLanguage());
            }
            else 
            {
                switch (m_defaultLan)
                {
                    case "zh-CN":
                        SetDefaultLanguage(m_defaultLan);
                        break;
                    case "en":
                        SetDefaultLanguage(m_defaultLan);
                        break;
                    case "zh-TW":
                        SetDefaultLanguage(m_defaultLan);
                        break;
                    // For an unknown saved code such as "fr", SetDefaultLanguage("zh-CN")
                    // overwrites m_defaultLan with "zh-CN", so the INI write below records
                    // "zh-CN", not "fr".
                    default:
                        SetDefaultLanguage("zh-CN");
                        break;
                }
                DataInfoManager.IniWriteValue("LoginSetting", "language", m_defaultLan);
            }
        }
        
        /// <summary>
        /// 程序启动时设置默认语言
        /// </summary>
        /// <param name="lang">语言</param>
        public static void SetDefaultLanguage(string lang) 
        {
            try
            {
                // An invalid culture code throws here, and the catch skips every later step,
                // leaving the field, the settings and the INI file unchanged.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
                LanguageResx.m_defaultLan = lang;
                Properties.Settings.Default.DefaultLanguage = lang;
                Properties.Settings.Default.Save();
                // This calls the string overload, not the enum one, so SwitchLanguage(Language) →
                // SetDefaultLanguage → SwitchLanguage(string) ends without recursion. This call
                // sets m_curLan from the code.
                LanguageResx.SwitchLanguage(lang);
                DataInfoManager.IniWriteValue("LoginSetting", "language", lang);
            }
            catch (Exception ex) 
            {
            }
        }
        
        /// <summary>
        /// 获取本地语言设置
        /// </summary>
        /// <returns></returns>
        public static string GetLocalLanguage() 
        {
            string result = "";
            if (LanguageResx.m_sysLan == null)
            {
                // Windows is queried only while m_sysLan is null. Any ID not listed becomes "en",
                // not the zh-CN fallback used elsewhere.
                int langId = WinApi.GetUserDefaultUILanguage();
                switch (langId)
                {
                    case 1033:
                        LanguageResx.m_sysLan = "en";
                        break;
                    case 2052:
                        LanguageResx.m_sysLan = "zh-CN";
                        break;
                    case 1028:
                        LanguageResx.m_sysLan = "zh-TW";
                        break;
                    default:
                        LanguageResx.m_sysLan = "en";
                        break;
                }
            }
            // The match is by case-sensitive substring, with "TW" tested before "en". "zh-CN"
            // matches neither and reaches the final branch. Every branch also sets m_curLan as a
            // side effect.
            if (string.IsNullOrEmpty(LanguageResx.m_sysLan))
            {
                result = "zh-CN";
                LanguageResx.m_curLan = LanguageResx.Language.CN;
            }
            else if (LanguageResx.m_sysLan.Contains("TW"))
            {
                result = "zh-TW";
                LanguageResx.m_curLan = LanguageResx.Language.TW;
            }
            else if (LanguageResx.m_sysLan.Contains("en"))
            {
                result = "en";
                LanguageResx.m_curLan = LanguageResx.Language.EN;
            }
            else
            {
                result = "zh-CN";
                LanguageResx.m_curLan = LanguageResx.Language.CN;
            }
            return result;
        }

        public static Language GetLanguage()
        {
            return LanguageResx.m_curLan;
        }
		
		/// <summary>  
		/// 切换系统语言
		/// </summary>  
		/// <param name="lan">语言选择</param>  
		public static void SwitchLanguage(Language lan)  
		{  
			// This is assigned first, but SetDefaultLanguage below reaches SwitchLanguage(string),
			// which assigns m_curLan again from the same code.
			LanguageResx.m_curLan = lan;

			switch (LanguageResx.m_curLan)
			{
				case Language.CN: 
					System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
                    LanguageResx.SetDefaultLanguage("zh-CN");
					break;
				case Language.EN:
					System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
                    LanguageResx.SetDefaultLanguage("en");
					break;
                case Language.TW:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-TW");
                    LanguageResx.SetDefaultLanguage("zh-TW");
                    break;
				default:
					System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
                    LanguageResx.SetDefaultLanguage("zh-CN");
					break;
			}
		}  
		
		/// <summary>  
		/// 切换系统语言
		/// </summary>  
		/// <param name="lan">语言选择</param>  
		public static void SwitchLanguage(string lan)  
		{  
			// A null or empty code leaves both the culture and m_curLan unchanged.
			if (string.IsNullOrEmpty(lan))
			{
				return;
			}
			switch (lan)
			{
				case "zh-CN":
					System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
					LanguageResx.m_curLan = Language.CN;
					break;
				case "en":
					System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
					LanguageResx.m_curLan = Language.EN;
					break;
                case "zh-TW":
			        System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-TW");  
			        LanguageResx.m_curLan = Language.TW;  
			        break;  
				default:
					System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN"); 
					LanguageResx.m_curLan = Language.CN;  
					break;
			}
		} 
		
		/// <summary>
		/// Each value corresponds to one culture code in the switches above: CN to "zh-CN", EN to
		/// "en", TW to "zh-TW".
		/// </summary>
		public enum Language  
		{  
			CN,  
			EN,  
            TW,  
		}  
	}
}
