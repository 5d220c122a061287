using System.Globalization;
using System.Threading;
using SoldeMex;
using Xunit;

namespace SoldeMex.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void SwitchingTheLanguageChangesTheTextOfAKey()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            string saved = LanguageResx.m_defaultLan;
            try
            {
                LanguageResx.SetDefaultLanguage("en");
                Assert.Equal("Delete", LanguageResx.GetLanResx("BtnDeleteFileMsf"));
                Assert.Equal(LanguageResx.Language.EN, LanguageResx.GetLanguage());
                LanguageResx.SetDefaultLanguage("zh-TW");
                Assert.Equal("刪除", LanguageResx.GetLanResx("BtnDeleteFileMsf"));
                LanguageResx.SetDefaultLanguage("zh-CN");
                Assert.Equal("删除", LanguageResx.GetLanResx("BtnDeleteFileMsf"));

                // the start path applies the language saved in the settings
                LanguageResx.SetDefaultLanguage("zh-TW");
                LanguageResx.SwitchLanguage("en");
                LanguageResx.SetDefaultLanguage();
                Assert.Equal("刪除", LanguageResx.GetLanResx("BtnDeleteFileMsf"));
                Assert.Equal(LanguageResx.Language.TW, LanguageResx.GetLanguage());
            }
            finally
            {
                LanguageResx.SetDefaultLanguage(saved);
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
