/*
 * Holds eight string fields and renders them as JSON-style object text. Clear resets every field
 * to empty, and UUID builds an identifier from strInfo.
 */
namespace SoldeMex
{
    public class QRcodeInfo
    {
        public string strV;
        public string strSN;
        public string strVN;
        public string strMAC;
        public string strModel;
        public string strInfo;
        public string strRct;
        public string strWifi;

        public void Clear()
        {
            strV = string.Empty;
            strSN = string.Empty;
            strVN = string.Empty;
            strMAC = string.Empty;
            strModel = string.Empty;
            strInfo = string.Empty;
            strRct = string.Empty;
            strWifi = string.Empty;
        }

        public override string ToString()
        {
            string res = "{ ";
            // rct and w appear only when non-empty, while role is always "1" and source is always
            // soldemex; with both optional fields empty, the text runs from { "v":... to
            // "source":"soldemex" }.
            if (!string.IsNullOrEmpty(strRct))
            {
                res += "\"rct\":\"" + strRct + "\",";
            }
            res += "\"v\":\"" + strV + "\",";
            res += "\"sn\":\"" + strSN + "\",";
            res += "\"vn\":\"" + strVN + "\",";
            res += "\"mac\":\"" + strMAC + "\",";
            res += "\"model\":\"" + strModel + "\",";

            res += "\"role\":\"1\",";

            res += "\"info\":\"" + strInfo + "\",";
            res += "\"source\":\"soldemex\"";
            if (!string.IsNullOrEmpty(strWifi))
            {
                res += ",\"w\":\"" + strWifi + "\"";
            }

            res += " }";

            return res;
        }

        public string UUID()
        {
            string uuid = "";
            // Joins characters 11 to 20 of strInfo with characters 1 to 10, skipping character 0;
            // strInfo needs at least 21 characters or Substring throws.
            uuid = strInfo.Substring(11, 10) + strInfo.Substring(1,10);
            return uuid;
        }
    };

}
