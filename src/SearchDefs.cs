using System;

namespace SoldeMex
{
    /// <summary>
    /// Result of the account check that the backup waits for; compared with
    /// (int)DataInfoManager.GetAccountStatus(), so PASSED is the value of ACCOUNT_STATUS.LOGIN.
    /// </summary>
    public enum ResultOperate
    {
        ResultOperate_STATUS_PASSED = (int)ACCOUNT_STATUS.LOGIN,
    }

    /// <summary>
    /// Value given to baseFile.SetSearch for an item that came from a search (DisplaySearchResault
    /// passes the literal 1).
    /// </summary>
    public enum DATA_SEARCH
    {
        Search = 1,
    }

    public static class SEARCH_STATUS
    {
        public const int SEARCH_STATUS_SEARCH = (int)DATA_SEARCH.Search;
    }
}
