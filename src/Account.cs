/*
 * Mutable value type holding one user's login details, from which MakeMD5Code derives two hash
 * strings. Because Account is a struct, assigning it copies every field, so setters called on a
 * copy leave the original unchanged. MakeMD5Code reads the current token, login time, role and
 * user ID, so these must be set before it runs. getMD5Code and getShareMD5Code only return the
 * result of its last successful run.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace SoldeMex
{
    public struct Account
    {
        public void setUserName(string name){
            strUserName = name;
        }
       
        public string getUserName(){
            return strUserName;
        }

        public void SetUserID(string userID)
        {
            strUserID = userID;
        }

        public void SetRole(string role)
        {
            strRole = role;
        }

        public bool IsAdmin()
        {
            if(strRole == null)
            {
                return true;
            }
            return strRole == "admin";
        }
        public void SetRemainingTime(int nTime)
        {
            nRemaingTime = nTime;
        }

        public int GetRemainingTime()
        {
            return nRemaingTime;
        }
        
        public void setPasswd(string passwd){
            strPasswd = passwd;
        }
       
        public string getPasswd(){
            return strPasswd;
        }

        public void MakeMD5Code()
        {
            // Both token and login time must be non-empty; otherwise nothing happens and both
            // codes keep their previous values, or null if never built.
            if (string.IsNullOrEmpty(strAccessToken) == false && string.IsNullOrEmpty(strLoginTime) == false)
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] md5Result = md5.ComputeHash(Encoding.Default.GetBytes(strAccessToken + strLoginTime));

                strMD5 = "";
                strMd5File = "";
                // Each byte becomes two lowercase hex digits, so both strings start with the same
                // 32-character digest.
                foreach(byte b in md5Result)
                {
                    strMD5 += String.Format("{0:x2}", b);
                    strMd5File += String.Format("{0:x2}", b);
                }

                // strMD5 uses %3A, the URL-encoded colon, while strMd5File uses a literal colon;
                // for digest d, time t and a role set, this gives d%3At%3Auid versus d:t:uid.
                strMD5 += "%3A";
                strMD5 += strLoginTime;

                strMd5File += ":";
                strMd5File += strLoginTime;

                // The user ID is appended whenever a role has been set, whether or not strUserID
                // itself was set.
                if(strRole != null)
                {
                    strMD5 += "%3A";
                    strMD5 += strUserID;

                    strMd5File += ":";
                    strMd5File += strUserID;
                }
            }
        }

        public string getMD5Code()
        {
            return strMD5;
        }
    
        
        public void setAccessCode(string strAccessCode){
            strAccessToken = strAccessCode;
        }

        public string getShareMD5Code()
        {
            return strMd5File;
        }
        
        public string getAccessCode(){
            return strAccessToken;
        }
       
        public void setLoginTime(string strTime){
            strLoginTime = strTime;
        }
        
        public string getLoginTime(){
            return strLoginTime;
        }

        public void setAccountStatus(ACCOUNT_STATUS sta)
        {
            status = sta;
        }
        public ACCOUNT_STATUS getAccoutStatus()
        {
            return status;
        }


        private string strUserName;
        private string strAccessToken;
        private string strLoginTime;
        private string strMD5;
        private string strPasswd;
        private string strMd5File;

        private int nRemaingTime;
        private string strUserID;
        private string strRole;

        private ACCOUNT_STATUS status;


        
    };
}
