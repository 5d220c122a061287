/*
 * Holds two fixed lookup lists that pair country or region names with international dialling
 * codes, one list with Chinese names and one with English names. Each entry is a single string of
 * the form name&+code. The two static helpers split such a string at the '&' character, so a
 * caller can show the name and use the code separately. Apart from the two lists, no state is
 * kept, and the helpers accept any string, not only entries taken from the lists.
 */
using System;
using System.Collections.Generic;

namespace SoldeMex
{
    /// <summary>
    /// Static members only: nothing here needs an instance, and every caller shares the same lists.
    /// </summary>
    class DataInfoConstData
    {

        /// <summary>
        /// Returns the text before the first '&amp;'. For "China&amp;+86", Split yields ["China",
        /// "+86"] and the result is "China".
        /// </summary>
        public static string GetCountry(string str)
        {
            // Stays empty when the input has no '&' separator.
            string country = "";
            // A null argument throws here, because Split is called on it.
            string[] spare = str.Split('&');
            // At least two parts are required, so an entry without a code, such as "China", yields
            // "" rather than its whole text. With more than one '&', as in "a&b&c", only the first
            // part "a" is used.
            if (spare.Length >= 2)
            {
                country = spare[0];
            }
            return country;
        }

        /// <summary>
        /// Returns the dialling code after the first '&amp;', keeping its leading '+'. For
        /// "Japan&amp;+81" the result is "+81"; for "Japan" it is "".
        /// </summary>
        public static string GetArea(string str)
        {
            string area = "";
            // Splits the same way as GetCountry, so the two helpers agree on where the name ends
            // and the code begins.
            string[] spare = str.Split('&');
            if (spare.Length >= 2)
            {
                // Index 1 is only the second segment: for "a&b&c" the result is "b" and the rest
                // is dropped. For "&+86" the area is "+86", while GetCountry gives "".
                area = spare[1];
            }
            return area;
        }
        /// <summary>
        /// 数据
        /// </summary>

        public static readonly List<string> CN_area = new List<string>{ 
               "中国&+86",     "中国台湾&+886","中国香港&+852",   "中国澳门&+853", "阿尔巴尼亚&+355",
               "阿尔及利亚&+213",     "阿富汗&+93",    "阿根廷&+54",   "阿拉伯联合酋长国&+971",    "阿鲁巴岛&+297",
               "阿曼&+968",     "阿塞拜疆&+994",    "埃及&+20",   "埃塞俄比亚&+251",    "爱尔兰&+353",    "爱沙尼亚&+372",
               "安道尔&+376", "安哥拉&+244", "安圭拉&+1264", "奥地利&+43", "澳大利亚&+61", "巴巴多斯&+1246",
               "巴布亚新几内亚&+675", "巴哈马&+1242", "巴基斯坦&+92", "巴拉圭&+595", "巴勒斯坦&+970",
               "巴林&+973", "巴拿马&+507", "巴西&+55", "白俄罗斯&+375", "保加利亚&+359", "贝宁&+229",
               "比利时&+32", "冰岛&+354", "波兰&+48", "玻利维亚&+591", "伯利兹&+501", "不丹&+975",
               "朝鲜&+850", "丹麦&+45", "德国&+49", "多哥&+228", "多米尼加共和国&+1809", "俄罗斯&+7",
               "厄瓜多尔&+593", "法国&+33", "法罗群岛&+298", "法属圭亚那&+594", "梵蒂冈&+3906698",
               "菲律宾&+63", "斐济&+679", "芬兰&+358", "刚果&+242", "哥伦比亚&+57", "哥斯达黎加&+506",
               "格林纳达&+1473", "格陵兰岛&+299", "古巴&+53", "关岛&+1671", "圭亚那&+592", "哈萨克斯坦&+7",
               "海地&+509", "韩国&+82", "荷兰&+31", "洪都拉斯&+504", "吉尔吉斯斯坦&+996", "几内亚&+224",
               "加拿大&+1", "加纳&+233", "加蓬&+241", "柬埔寨&+855", "津巴布韦&+263", "喀麦隆&+237",
               "卡塔尔&+974", "开曼群岛&+1809", "科摩罗&+269", "科威特&+965", "克罗地亚&+385", "肯尼亚&+254",
               "拉脱维亚&+371", "老挝&+856", "黎巴嫩&+961", "立陶宛&+370", "利比里亚&+231", "利比亚&+218",
               "列支敦士登&+423", "留尼汪岛&+262", "卢森堡&+352", "卢旺达&+250", "罗马尼亚&+40",
               "马达加斯加&+261", "马尔代夫&+960", "马耳他&+356", "马拉维&+265", "马来西亚&+60", "马里&+223",
               "马其顿&+389", "马绍尔群岛&+692", "毛里求斯&+230", "美国&+1", "蒙古&+976", "秘鲁&+51",
               "缅甸&+95", "摩尔多瓦&+373", "摩洛哥&+212", "摩纳哥&+377", "莫桑比克&+258", "墨西哥&+52",
               "孟加拉国&+880", "纳米比亚&+264", "南非&+27", "尼泊尔&+977", "尼加拉瓜&+505", "尼日尔&+227",
               "尼日利亚&+234", "纽埃岛&+683", "挪威&+47", "诺福克岛&+672", "帕劳&+680", "葡萄牙&+351",
               "日本&+81", "瑞典&+46", "瑞士&+41", "萨尔瓦多&+503", "塞拉利昂&+232", "塞内加尔&+221", "塞浦路斯&+357",
               "沙特阿拉伯&+966", "圣诞岛&+619164", "斯里兰卡&+94", "圣卢西亚&+1758", "斯洛伐克&+421",
               "斯洛文尼亚&+386", "苏丹&+249", "苏里南&+597", "所罗门群岛&+677", "索马里&+252",
               "塔吉克斯坦&+992", "泰国&+66", "坦桑尼亚&+255", "突尼斯&+216", "图瓦卢&+688", "土耳其&+90",
               "土库曼斯坦&+993", "危地马拉&+502", "委内瑞拉&+58", "乌干达&+256", "乌克兰&+380", "乌拉圭&+598",
               "乌兹别克斯坦&+998", "西班牙&+34", "希腊&+30", "新加坡&+65", "新西兰&+64", "匈牙利&+36",
               "叙利亚&+963", "牙买加&+1876", "亚美尼亚&+374", "也门&+967", "也门民主人民共和国&+969",
               "伊拉克&+964", "伊朗&+98", "以色列&+972", "意大利&+39", "印度&+91", "印度尼西亚&+62",
               "英国&+44", "约旦&+962", "越南&+84", "赞比亚&+260", "乍得&+235", "直布罗陀&+350", "智利&+56",
               "中非共和国&+236"                                                                           };

        /// <summary>
        /// English counterpart of CN_area. The two lists are not in the same order, so an index in
        /// one does not pick the matching entry in the other: position 8 is the United Arab
        /// Emirates in CN_area but Aruba here. Codes are not unique either; for example, +1 appears
        /// for Canada and United States and +7 for Kazakstan and Russia, so looking up a name by
        /// code may find more than one entry. readonly only stops the field from being reassigned;
        /// any caller can still change the list contents.
        /// </summary>
        public static readonly List<string> EN_area = new List<string>{ 
            
               "China&+86","Taiwan&+886","Hong Kong&+852",   "Macao&+853","Albania&+355",                                                                           
               "Algeria&+213", "Afghanistan&+93", "Argentina&+54", "Aruba&+297",                      "Azerbaijan&+994",                                                  
               "Andorra&+376", "Angola&+244", "Anguilla&+1264", "Austria&+43", "Australia&+61", "Armenia&+374",                                  
               "Barbados&+1246", "Bahamas&+1242", "Belarus&+375", "Burma&+95", "Bulgaria&+359", "Benin&+229",                               
               "Belgium&+32", "Bolivia&+591", "Belize&+501", "Bhutan&+975", "Bahrain&+973", "Brazil&+55",                                 
               "Bangladesh&+880", "Canada&+1", "Congo&+242", "Colombia&+57", "CostaRica&+506",                                               
               "Cameroon&+237", "CaymanIs&+1809", "Comoro&+269", "Cyprus&+357", "Christmas&+619164",                                         
               "Chad&+235", "Chile&+56", "Cuba&+53", "CentralAfricanRepublic&+236", "Croatia&+385",                                            
               "Denmark&+45", "DominicaRep&+1809",  "Egypt&+20", "Ethiopia&+251", "Estonia&+372",                                          
               "EISalvador&+503", "Ecuador&+593", "France&+33", "Faroe&+298", "FrenchGuiana&+594",                                       
               "Fiji&+679", "Finland&+358", "Guyana&+592", "Germany&+49", "Grenada&+1473",                                               
               "Greenland&+299", "Guam&+1671","Guinea&+224",  "Ghana&+233", "Gabon&+241",                                                 
               "Guatemala&+502", "Greece&+30", "Gibraltar&+350", "Haiti&+509", "Honduras&+504",                                             
               "Hungary&+36", "Iceland&+354",  "Iraq&+964", "Iran&+98",  "Israel&+972", "Italy&+39", "Ireland&+353",                        
               "India&+91", "Indonesia&+62",  "Japan&+81", "Jordan&+962", "Jamaica&+1876", "Kazakstan&+7",                                      
               "Korea&+82", "Kyrgyzstan&+996", "Kampuchea&+855", "Kuwait&+965", "Kenya&+254", "Latvia&+371",                                 
               "Laos&+856", "Lebanon&+961", "Lithuania&+370", "Liberia&+231", "Libya&+218", "Liechtenstein&+423",                            
               "Luxembourg&+352", "Madagascar&+261", "Maldives&+960", "Malta&+356", "Malawi&+265", "Malaysia&+60",                           
               "Mali&+223", "Macedonija&+389", "Marshall&+692", "Mauritius&+230", "Mongolia&+976", "Moldova&+373",                           
               "Morocco&+212", "Monaco&+377", "Mozambique&+258", "Mexico&+52",                                                                 
               "Namibia&+264", "NorthKorea&+850", "Nepal&+977", "Nicaragua&+505", "Niger&+227",                                               
               "Nigeria&+234", "Niue&+683","Norway&+47", "Norfolk&+672", "Netherlands&+31",                                                 
               "NewZealand&+64", "Oman&+968",   "PapuaNewCuinea&+675", "Pakistan&+92", "Paraguay&+595", "Palestine&+970",                    
               "Panama&+507", "Poland&+48", "Philippines&+63", "Peru&+51", "Palau&+680", "Portugal&+351",                                    
               "Qatar&+974", "Russia&+7","Reunion&+262", "Rwanda&+250", "Romania&+40",                                                      
               "SouthAfrica&+27", "Sweden&+46", "Switzerland&+41", "SierraLeone&+232", "Senegal&+221", "SaudiArabia&+966",                 
               "SriLanka&+94", "St.Lucia&+1758", "Slovakia&+421", "Slovenia&+386", "Sudan&+249", "Suriname&+597",                           
               "SolomonIs&+677", "Somali&+252", "Spain&+34", "Singapore&+65", "Syria&+963", "Togo&+228",                                     
               "Tajikstan&+992", "Thailand&+66", "Tanzania&+255", "Tunisia&+216", "Tuvalu&+688", "Turkey&+90",                               
               "Turkmenistan&+993", "The Yemen Rep&+969","United States&+1" ,"UnitedArabEmirates&+971",                
               "Ugand&+256", "Ukraine&+380", "Uruguay&+598", "Uzbekistan&+998", "United Kingdom&+44", "Vatitan&+3906698",                     
               "Venezuela&+58", "Vietnam&+84", "Yemen&+967", "Zimbabwe&+263", "Zambia&+260"                  };
    }
}
