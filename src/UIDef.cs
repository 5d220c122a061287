/*
 * Declares shared enumerations and two device-information structs for the SoldeMex namespace, with
 * no methods or logic of its own. Most enums take implicit values counted from zero in declaration
 * order. Inserting, removing or reordering a member therefore renumbers every later one, and a
 * zero-initialized field reads as the first member. Servercmd, ERR_CODE, SERVER_ERR_CODE and
 * lockLoginError pin explicit numbers instead. tagSADP_DEVICE_INFO lays out fixed-length strings
 * through marshaling attributes, while SSADPINFO uses fixed char buffers and so needs unsafe code
 * enabled.
 */
using System;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.InteropServices;

//内部分类定义
namespace SoldeMex
{
    //消息框类型
    public enum MessageBoxType
    {
        /// <summary>
        /// Values run from 0 for Copy through 7 for RecycleClear, in the order listed.
        /// </summary>
        Copy,           //复制
        Cut,            //移动剪切
        DownLoad,       //下载
        UpLoad,         //上传
        Delete,         //删除文件
        Recover,        //恢复文件
        DeleteComplete, //彻底删除
        RecycleClear,   //清空文件
    }
    /// <summary>
    /// Numbered 0 to 3, so a default ActiveDataSource is DATA_NORMAL.
    /// </summary>
    public enum ActiveDataSource
    {
        DATA_NORMAL,
        DATA_PUBLIC,
        DATA_RECYCLE,
        DATA_SHARE,
    }
    //当前激活的Form
    public enum ActiveForm
    {
        FORM_MYSPACE,       //当前激活的是我的空间
        FORM_SHARESPACE,    //当前激活的是共享空间
    }
    /// <summary>
    /// MODE_LIST is 0 and so is the default; MODE_LARGEICON is 2.
    /// </summary>
    public enum DISPLAY_MODE
    {
        MODE_LIST,			//列表模式
        MODE_ICON,			//小图标模式
        MODE_LARGEICON,		//大图标模式
    }

    /// <summary>
    /// Shares member names with BtnStatus below but not its numbering: BTN_MOUSEDOWN is 1 here and
    /// 2 in BtnStatus, so an integer cast between the two enums changes the meaning.
    /// </summary>
    public enum BtnState
    {
        BTN_NORMAL,
        BTN_MOUSEDOWN,
        BTN_MOUSEUP,
        BTN_MOUSEMOVE,
        BTN_CLICK,
    }
    public enum BtnStatus
    {
        BTN_NORMAL,
        BTN_MOUSEHOVER,
        BTN_MOUSEDOWN,
        BTN_MOUSEUP,
    }
    public enum TextAlignment
    {
        TXT_LEFT,
        TXT_CENTER,
        TXT_RIGHT,
    }
    /// <summary>
    /// TRANS_INVAILD is 0, so an unset FileStatus field reads as this state rather than as any
    /// active transfer state.
    /// </summary>
    public enum FileStatus
    {
        TRANS_INVAILD,  //传输无效
        TRANS_INIT,     //正在初始化
        TRANS_RUNNING,  //正在运行
        TRANS_PAUSE,    //传输暂停
        TRANS_STOP,     //传输结束
        TRANS_DONE,     //传输完成
    }
    /// <summary>
    /// Numbered 0 to 5; ToString() on a member yields its upper-case name, for example JPEG gives
    /// "JPEG".
    /// </summary>
    public enum MusicType
    {
        JPG,
        JPEG,
        PNG,
        ICO,
        GIF,
        BMP,
    }
    /// <summary>
    /// Numbered from 0 for MP4 through 7 for RMVB.
    /// </summary>
    public enum VideoType
    {
        MP4,
        MOV,
        AVI,
        MKV,
        WMV,
        FLV,
        VOB,
        RMVB,
    }
    /// <summary>
    /// IMAGETOP_TXTBOTTOM is 0 and so is the default; BUTTONS is 4.
    /// </summary>
    public enum CellStyle
    {
        IMAGETOP_TXTBOTTOM,
        IMAGELEFT_TXTRIGHT,
        IMAGELEFT_TXTRIGHT_NOFIRST,
        ONLYTXT,
        BUTTONS,
    }
    public enum ItemTxtPos
    {
        TXT_BOTTOM,
        TXT_LEFT,
        TXT_DETIALLIST,
    }
    /// <summary>
    /// Numbered from 0 for MP3 through 6 for WAV.
    /// </summary>
    public enum MusicType1
    {
        MP3,
        FLAC,
        APE,
        WMA,
        AMR,
        M4A,
        WAV,
    }
    /// <summary>
    /// The trailing value comments match the implicit numbering only while this order holds. Each
    /// success member sits four above its login member, for example TUTKLOGIN 1 and TUTKSUC 5, or
    /// LOCALLOGIN 4 and LOCALSUC 8.
    /// </summary>
    public enum Logintype
    {
        TOTALLOGIN,     	//= 0,
        TUTKLOGIN,			//= 1,
        ORBWEBLOGIN,		//= 2,
        BASEONELOGIN,		//= 3,
        LOCALLOGIN,		//= 4, DPC项目新增登录方式，局域网。
        TUTKSUC,			//= 5,
        ORBWEBSUC,			//= 6,
        BASEONESUC,		//= 7,
        LOCALSUC,			//= 8,    ------> DPC项目新增登录方式，局域网。
    }
    //DorderixMessageBox显示按钮
    public enum DorderixMessageBoxButtons
    {
        /// <summary>
        /// The first six members carry the same names and values 0 to 5 as
        /// System.Windows.Forms.MessageBoxButtons, from OK 0 to RetryCancel 5. Members from
        /// CoverRetainSkip (6) onward have no counterpart there.
        /// </summary>
        OK,                 //确认
        OKCancel,           //确认／取消
        AbortRetryIgnore,
        YesNoCancel,
        YesNo,
        RetryCancel,
        CoverRetainSkip,    //覆盖／保留／丢弃
        CoverCombineSkip,   //覆盖／合并／丢弃
        CoverRetainSkipCheckBox,    //覆盖／保留／丢弃带复选框
        CoverCombineSkipCheckBox,	//覆盖／合并／丢弃带复选框
        RetrySkipCancelCheckBox,	//重试／跳过／取消 带复选框
        YesNoCheckBox,				//不再显示的是否提示框
        ToolTip,                    //带点击后不再提示的提示框
        CancelOK,   //取消／确定
        Experience,//体验版
        ShareYesOrCancel,
        confirmnow, //暂不绑定账号/立即绑定
        bindorconfirm,//绑定/确定
    }
    /// <summary>
    /// None is 0, so the default value means no message type.
    /// </summary>
    public enum DorderixMessageType
    {
        None,
        Copy,
        Cut,
        Upload,
        Download
    }
    public enum Servercmd
    {
        /// <summary>
        /// Values are explicit and independent of position: Verification (310) is declared after
        /// RegisterLogin (311), so lookups go by number, not by order.
        /// </summary>
        GetNewVersionMsg = 104,
        SendHabit = 113,//提交日志
        RegisterLogin = 311,//验证邮箱登录注册命令字（用户）
        Verification = 310,//验证邮箱验证码命令字（用户）
        SearchArea = 321,//归属地查询接口
        CreateShare = 330,//创建分享码
        GetShareFIle = 331,//输入分享码获取分享的文件
        CancelShare = 332,//取消分享码
        BindDevice = 340 //设备绑定
    }

    /// <summary>
    /// Declared without StructLayout, so C# gives it sequential layout with the Ansi character set.
    /// Each ByValTStr field is marshaled as an inline buffer of SizeConst characters whose last
    /// slot holds the terminator, so szMAC carries at most 19 characters. Reordering fields or
    /// changing a SizeConst shifts the offset of every later field.
    /// </summary>
    public struct tagSADP_DEVICE_INFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string szSeries;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string szSerialNO;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string szMAC;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szIPv4Address;			///< IPv4地址
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]               
        public string szIPv4SubnetMask;			///< IPv4子网掩码
        public UInt32 dwDeviceType;							///< 设备类型
        public UInt32 dwPort;								///< 设备端口
        public UInt32 dwNumberOfEncoders;					///< 模拟通道数量
        public UInt32 dwNumberOfHardDisk;					///< 硬盘数量
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string szDeviceSoftwareVersion;  	    ///< 设备软件版本
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string szDSPVersion;  	                     ///< 解码芯片版本
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string szBootTime;	                               ///< 启动时间
        public Int32 iResult;									///< 上次操作的结果码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]   
        public string szDevDesc;   	                         ///< 设备描述信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
        public string szOEMinfo;	                               ///< OEM描述信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szIPv4Gateway;			 	     ///< IPv4网关
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 46)]
        public string szIPv6Address;		             ///< IPv6地址
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 46)]
        public string szIPv6Gateway;		             ///< IPv6网关
        public byte byIPv6MaskLen;							///< IPv6子网长度
        public byte bySupport;								///< 能力支持，按位
        public byte byDhcpEnabled;							///< DHCP使能
        public byte byDeviceAbility;					///< 能力集
        public UInt16 wHttpPort;								///< HTTP服务器端口
        public UInt16 wDigitalChannelNum;						///< 最大数字通道数，只有数字编码设备有效，模拟设备设置为0
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szCmsIPv4;	  			     ///< CMS的IP V4地址
        public UInt16 wCmsPort;								///< CMS的端口
        public byte byOEMCode;								///< OEM信息
        public byte byActivated;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
        public string szBaseDesc;	                         ///< Base版型描述信息
        public byte  bySupport1;
        public byte byHCPlatform;                          ///<是否支持云平台
        public byte byEnableHCPlatform;					///<启用云平台设备
        public byte byQUAVATRACode;							///<云平台版本
        public UInt32	dwDetailOEMCode;						///<OEM扩展字段
        public byte byModifyVerificationCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string byRes2;
    }

    /// <summary>
    /// Fixed char buffers are stored inline in the struct. C# char is two bytes, so each 64-element
    /// buffer takes 128 bytes, and the first eight buffers alone span 1024 bytes before iDevType.
    /// Reading or writing them requires an unsafe context.
    /// </summary>
    public unsafe struct SSADPINFO
    {
        public fixed char sseries[64];
        public fixed char szSerialNO[64];
        public fixed char szMac[64];
        public fixed char szIPv4[64];
        public fixed char szSubnetMask[64];
        public fixed char szSoftVersion[64];
        public fixed char szDSPVersion[64];
        public fixed char szBootTime[64];
        public uint iDevType;
        public uint wPort;
        public uint dwNumOfEncoder;
        public uint dwNumOfHardDisk;
        public fixed char szDevDesc[24];
        public fixed char szOEMinfo[24];
        public fixed char szBaseDesc[24];
        public fixed char szIPv4Gateway[16];
        public fixed char szIPv6Address[46];
        public fixed char szIPv6Gateway[46];
        public byte byIPv6MaskLen;
        public byte bySupport;
        public byte byDhcpEnabled;
        public byte byOEMCode;
        public ushort wHttpPort;
        public ushort wDigitalChannelNum;
        public fixed char szCmsIPv4[16];
        public ushort wCmsPort;
        public int result;
        public byte byActivated;
        public byte bySupport1;
        public byte byHCPlatform;
        public byte byEnableHCPlatform;
        public char byQUAVATRACode;
        public uint dwDetailOEMCode;
        public byte byModifyVerificationCode;
        public char byMaxBindNum;
        public ushort wOEMCommandPort;
        public char bySupportWifiRegion;
        public char byEnableWifiEnhancement;
        public char byWifiRegion;
        public char byRes2;
    }

    //传输列表项信息
    public struct Translistmsg
    {
        /// <summary>
        /// As a struct it is copied on assignment and when read from a List. Setting bCheck or
        /// bPause on a retrieved copy leaves the stored item unchanged unless the whole value is
        /// written back. A default instance has null strings, false flags and nSize 0.
        /// </summary>
        public string strName;
        public string strCTime;
        public string strMDate;
        public bool bDir;
        public long nSize;
        public bool bWait;
        public bool bPause;
        public string strDestpath;
        public string strDestPathAndStamp;
        public bool bCheck;
    }

    //UI修改时命令字定义
    public enum CmdType
    {
        /// <summary>
        /// INVALID_CMD is 0, so a default CmdType is the invalid command.
        /// </summary>
        INVALID_CMD,
        LOGIN,
        QUOTA,
        CONFIG,
        FILE,
        RECYCLE,
        SHARE
    }

    // 定义错误代码
    public enum ERR_CODE
    {
        /// <summary>
        /// Success is 0 and most failures are negative, but OPERATION_OVERTIMESER is positive 300,
        /// so a sign test alone does not separate success from every error. An integer not listed
        /// here still casts to ERR_CODE, as an unnamed value.
        /// </summary>
        OPERATION_NORETURN = -2,
        OPERATION_FAILED = -1,
        OPERATION_SUCCESS = 0,
        OPERATION_OVERTIMESER = 300,
        OPERATION_NOT_ACTIVE = -1100,
        OPERATION_ACCOUNTEXISTS = -1102,
        OPERATION_PASSWDERR = -1103,
        OPERATION_UPPERLIMIT = -1104,
        OPERATION_PASSWDRISKY = -1105,
        OPERATION_PASSWDWEAK = -1106,
        USER_NOAUTHORITY = -1110,
        OPERATION_INAVILDACCOUNT = -1111,
        FILEDIR_INVAILD = -2009,
        PATH_NOPERMISSION = -2025,
        PATH_NOT_EXIST = -2005,
        CGI_Request_invilid = -2605,
    }

    // 定义服务器错误代码
    public enum SERVER_ERR_CODE
    {
        // 服务器请求失败
        OPERATION_FAILED = -1,
        // 服务器请求成功
        OPERATION_SUCCESS = 200,
        // 请求参数错误
        OPERATION_PARAMMISTAKE = 400,
        // 请求令牌错误
        OPERATION_TOKENMISTAKE = 403,
    }

    //参数类型
    public enum PARAM_TYPE
    {
        /// <summary>
        /// Implicit numbering runs from INVALID_PARAM 0 to WRITEABLE 27; inserting a member
        /// renumbers all that follow.
        /// </summary>
        INVALID_PARAM,
        ACCESS_TOKEN,
        ACTION,
        PATH,
        FROM,
        TO,
        OLDNAME,
        NEWNAME,	
        KEYWD,
        LIMIT,         
        UUID,           
        RCODE,         
        QUALITY,        
        OFFSET,        
        APPEND,        
        SORTORD,       
        SIZE,         
        CTIME,          
        MTIME,          
        ISDIR,          
        CODE,           
        MSG,            
        MD5,            
        TASK_STATUS,     
        REMAINING_TIME,  
        DOUBLE_BACKUP_STATUS,
        FILE_ATTR,
        WRITEABLE,
    }
    //行为操作类型
    public enum ACTION_TYPE
    {
        /// <summary>
        /// INVALID_ACTION is 0 and GET_SYS_INFO is 47. Names repeat in other enums with other
        /// values: LOGIN is 37 here, 1 in CmdType and 0 in ACCOUNT_STATUS, so an integer cast
        /// between them does not carry the meaning across.
        /// </summary>
        INVALID_ACTION,
        COUNT_DIR,
        GET_SPACE,
        UPLOAD,
        DOWNLOAD,
        MKDIR,
        GET_INFO,
        GET_LIST,
        MOVE,
        COPY,
        DELETE,
        SEARCH,
        RENAME,
        GET_THUMBNAIL,                  //获取缩略图
        GET_USER_COUNT,                 //获取在线用户数
        GET_WIFI_STA_SPEED,             //获取无线sta路由模式下的上传下载速度
        GET_WIFI_AP_SPEED,              //获取无线ap模式下的上传下载速度
        SET_ROUTER,                     //设置为路由模式
        SET_LOCAL,                      //设置为局域网模式
        SET_LIGHT,                      //设置指示灯
        GET_LIGHT,                      //获取指示灯
        SET_WIFI_PASSWORD,              //设置无线密码
        CONNECT_WIFI,                   //连接无线网络
        FORGET_WIFI,                    //删除无线网络
        GET_WIFI_LIST,                  //获取无线列表
        NAT_SETTING,                    //获取无线nat开关
        GET_TYPEC_MODE,                 //获取type-c工作模式
        SET_TYPEC_MODE,                 //设置type-c工作模式
        GET_BATTERY_DATA,               //获取电池电量
        FORMAT_DISK,                    //格式化硬盘
        BACKUP_MOBILE_TO_LOCAL,         //手机备份到本地
        BACKUP_LOCAL_TO_MOBILE,         //本地备份到手机
        GET_FORMAT_PROCESS,             //获取格式化进度
        GET_BACKUP_UPLOAD_PATH,         //备份上传的路径
        DISK_MANAGE,                    //创建用户和硬盘管理
        CREATE_ADMIN,                   //创建管理员
        CREATE_GUEST,                   //创建游客
        LOGIN,                          //登录
        LOGOUT,                         //退出登陆
        SET_ACCOUNT,                    //修改账号
        SET_AUTO_BACKUP,                //设置自动备份
        CHANGE_ACCOUNT,                 //切换账号
        GET_RECYCLE_LIST,               //获取回收站列表
        FILE_RECOVERY,                    //还原文件或文件夹
        File_Clear,                     //清空文件
        RECYFILE_DEL,                   //彻底删除文件
        GET_SHARE_LIST,                 //获取分享列表
        GET_SYS_INFO,                   //获取源自身信息
    }

    //账号操作状态
    public enum ACCOUNT_STATUS			//账号操作状态
    {
        /// <summary>
        /// LOGIN is 0, so a default ACCOUNT_STATUS reads as logged in.
        /// </summary>
        LOGIN,     	//用户已登录
        LOGINOUT, 		//用户已退出登录
        LOGIN_CNANGE,   //用户已切换为另一账号登录
    }

    //行为操作发起的窗体
    public enum ACTION_FROM
    {
        /// <summary>
        /// FROM_NONE is 0 and FROM_DEFAULT is 1, so an unset field means no source rather than the
        /// default source; FROM_SHARE is 9.
        /// </summary>
        FROM_NONE,
        FROM_DEFAULT,		//默认发起
        FROM_FILELIST, 		//文件列表内一般操作
        FROM_PATHITEM,		//路径导航条访问
        FROM_SEARCH,		//搜索
        FROM_FILETRANS,     //传输界面
        FORM_FILESEARCH,    //文件搜索结果列表
        FORM_PUBLICLIST,    //公共盘操作
        FROM_RECYCLE,       //回收站文件列表
        FROM_SHARE,         //分享
    }

    //禁区只到本地登录情况下出现的错误
    public enum lockLoginError
    {
        /// <summary>
        /// PASSWDERR and FORMLIMIT use the same numbers as ERR_CODE.OPERATION_PASSWDERR (-1103) and
        /// ERR_CODE.OPERATION_UPPERLIMIT (-1104), so the same integer maps to a member in either
        /// enum.
        /// </summary>
        SUCCESS = 0,              //成功
        PASSWDERR = -1103,        //密码错误
        FORMLIMIT = -1104,        //错误次数过多
    }

    public enum LOGIN_OPTIONS
    {
        /// <summary>
        /// LOGIN_NORMAL is 0 and so is the default option.
        /// </summary>
        LOGIN_NORMAL,	//常规登录
        LOGIN_IP,       //通过IP登录
        LOGIN_REMOTE,   //远程登录
    }

    //http请求方法
    public enum ReqType
    {
        /// <summary>
        /// POST is 0, so an unset ReqType means POST, not GET.
        /// </summary>
        POST,
        GET
    }

    public enum DiskStatus
    {
        /// <summary>
        /// MOUNTED is 0, so a zero-initialized DiskStatus reads as mounted; READONLY is 7.
        /// </summary>
        MOUNTED,
        UMOUNT,
        UMOUNTING,
        UMOUNTED,
        ERROR,
        TYPE_C,
        FORMATTING,
        READONLY
    }

	public enum Copystatus
	{
        /// <summary>
        /// Retain is 0 and so is the default; No is 6.
        /// </summary>
        Retain,
		Cover,
        Skip,
        Retry,
        Cancel,
        Yes,
        No
	}


}
