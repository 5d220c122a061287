// Strongly typed access to Properties/Resources.resx, in the shape of a generated Resources.Designer.cs.
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SoldeMex.Properties
{
    /// <summary>
    /// The images the forms read. The art is not shipped: every entry in Resources.resx is the
    /// same 16x16 transparent placeholder, and each read returns a new Bitmap.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("SoldeMex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap H100H100_redlight => (Bitmap)ResourceManager.GetObject("H100H100_redlight", resourceCulture);
        internal static Bitmap H100H100_sm => (Bitmap)ResourceManager.GetObject("H100H100_sm", resourceCulture);
        internal static Bitmap H100_whitelight => (Bitmap)ResourceManager.GetObject("H100_whitelight", resourceCulture);
        internal static Bitmap H101SM => (Bitmap)ResourceManager.GetObject("H101SM", resourceCulture);
        internal static Bitmap H101bluelight => (Bitmap)ResourceManager.GetObject("H101bluelight", resourceCulture);
        internal static Bitmap H101redlight => (Bitmap)ResourceManager.GetObject("H101redlight", resourceCulture);
        internal static Bitmap H90_bluelight_png => (Bitmap)ResourceManager.GetObject("H90_bluelight_png", resourceCulture);
        internal static Bitmap H90_orangelight_png => (Bitmap)ResourceManager.GetObject("H90_orangelight_png", resourceCulture);
        internal static Bitmap InstallingBG01 => (Bitmap)ResourceManager.GetObject("InstallingBG01", resourceCulture);
        internal static Bitmap Lock => (Bitmap)ResourceManager.GetObject("Lock", resourceCulture);
        internal static Bitmap Max => (Bitmap)ResourceManager.GetObject("Max", resourceCulture);
        internal static Bitmap MaxHover => (Bitmap)ResourceManager.GetObject("MaxHover", resourceCulture);
        internal static Bitmap MaxHover1 => (Bitmap)ResourceManager.GetObject("MaxHover1", resourceCulture);
        internal static Bitmap Min => (Bitmap)ResourceManager.GetObject("Min", resourceCulture);
        internal static Bitmap Min1 => (Bitmap)ResourceManager.GetObject("Min1", resourceCulture);
        internal static Bitmap Min1Hover => (Bitmap)ResourceManager.GetObject("Min1Hover", resourceCulture);
        internal static Bitmap MouseinLight1 => (Bitmap)ResourceManager.GetObject("MouseinLight1", resourceCulture);
        internal static Bitmap NoVideo => (Bitmap)ResourceManager.GetObject("NoVideo", resourceCulture);
        internal static Bitmap PCMage20_act => (Bitmap)ResourceManager.GetObject("PCMage20_act", resourceCulture);
        internal static Bitmap PCMage20_noact => (Bitmap)ResourceManager.GetObject("PCMage20_noact", resourceCulture);
        internal static Bitmap PC_loading_1_ => (Bitmap)ResourceManager.GetObject("PC_loading_1_", resourceCulture);
        internal static Bitmap PlayMeng => (Bitmap)ResourceManager.GetObject("PlayMeng", resourceCulture);
        internal static Bitmap QR_code_H200 => (Bitmap)ResourceManager.GetObject("QR_code_H200", resourceCulture);
        internal static Bitmap SD_def16 => (Bitmap)ResourceManager.GetObject("SD_def16", resourceCulture);
        internal static Bitmap SD_def32 => (Bitmap)ResourceManager.GetObject("SD_def32", resourceCulture);
        internal static Bitmap SD_def64 => (Bitmap)ResourceManager.GetObject("SD_def64", resourceCulture);
        internal static Bitmap S_M_R_T_icon_sel => (Bitmap)ResourceManager.GetObject("S_M_R_T_icon_sel", resourceCulture);
        internal static Bitmap USB__3_1_def16 => (Bitmap)ResourceManager.GetObject("USB__3_1_def16", resourceCulture);
        internal static Bitmap USB__3_1_def32 => (Bitmap)ResourceManager.GetObject("USB__3_1_def32", resourceCulture);
        internal static Bitmap USB__3_1_def64 => (Bitmap)ResourceManager.GetObject("USB__3_1_def64", resourceCulture);
        internal static Bitmap about => (Bitmap)ResourceManager.GetObject("about", resourceCulture);
        internal static Bitmap access16 => (Bitmap)ResourceManager.GetObject("access16", resourceCulture);
        internal static Bitmap access32 => (Bitmap)ResourceManager.GetObject("access32", resourceCulture);
        internal static Bitmap access64 => (Bitmap)ResourceManager.GetObject("access64", resourceCulture);
        internal static Bitmap action => (Bitmap)ResourceManager.GetObject("action", resourceCulture);
        internal static Bitmap backup_che => (Bitmap)ResourceManager.GetObject("backup_che", resourceCulture);
        internal static Bitmap backup_def1 => (Bitmap)ResourceManager.GetObject("backup_def1", resourceCulture);
        internal static Bitmap begin_nor => (Bitmap)ResourceManager.GetObject("begin_nor", resourceCulture);
        internal static Bitmap begin_norhover => (Bitmap)ResourceManager.GetObject("begin_norhover", resourceCulture);
        internal static Bitmap cancelshare => (Bitmap)ResourceManager.GetObject("cancelshare", resourceCulture);
        internal static Bitmap cg_adm => (Bitmap)ResourceManager.GetObject("cg_adm", resourceCulture);
        internal static Bitmap cg_backup => (Bitmap)ResourceManager.GetObject("cg_backup", resourceCulture);
        internal static Bitmap cg_lock => (Bitmap)ResourceManager.GetObject("cg_lock", resourceCulture);
        internal static Bitmap cg_manage => (Bitmap)ResourceManager.GetObject("cg_manage", resourceCulture);
        internal static Bitmap cg_ser_def1 => (Bitmap)ResourceManager.GetObject("cg_ser_def1", resourceCulture);
        internal static Bitmap che_sel_hover => (Bitmap)ResourceManager.GetObject("che_sel_hover", resourceCulture);
        internal static Bitmap checkbox_hover => (Bitmap)ResourceManager.GetObject("checkbox_hover", resourceCulture);
        internal static Bitmap checkhover => (Bitmap)ResourceManager.GetObject("checkhover", resourceCulture);
        internal static Bitmap checkno => (Bitmap)ResourceManager.GetObject("checkno", resourceCulture);
        internal static Bitmap checkyes => (Bitmap)ResourceManager.GetObject("checkyes", resourceCulture);
        internal static Bitmap close1 => (Bitmap)ResourceManager.GetObject("close1", resourceCulture);
        internal static Bitmap close_hot => (Bitmap)ResourceManager.GetObject("close_hot", resourceCulture);
        internal static Bitmap close_normal => (Bitmap)ResourceManager.GetObject("close_normal", resourceCulture);
        internal static Bitmap close_nouse => (Bitmap)ResourceManager.GetObject("close_nouse", resourceCulture);
        internal static Bitmap closehover => (Bitmap)ResourceManager.GetObject("closehover", resourceCulture);
        internal static Bitmap closenormal => (Bitmap)ResourceManager.GetObject("closenormal", resourceCulture);
        internal static Bitmap completed => (Bitmap)ResourceManager.GetObject("completed", resourceCulture);
        internal static Bitmap copylink => (Bitmap)ResourceManager.GetObject("copylink", resourceCulture);
        internal static Bitmap d_drive => (Bitmap)ResourceManager.GetObject("d_drive", resourceCulture);
        internal static Bitmap d_folder => (Bitmap)ResourceManager.GetObject("d_folder", resourceCulture);
        internal static Bitmap def_vid => (Bitmap)ResourceManager.GetObject("def_vid", resourceCulture);
        internal static Bitmap del1 => (Bitmap)ResourceManager.GetObject("del1", resourceCulture);
        internal static Bitmap del2 => (Bitmap)ResourceManager.GetObject("del2", resourceCulture);
        internal static Bitmap deletehover => (Bitmap)ResourceManager.GetObject("deletehover", resourceCulture);
        internal static Bitmap deletenormal => (Bitmap)ResourceManager.GetObject("deletenormal", resourceCulture);
        internal static Bitmap delhover_2x__2_ => (Bitmap)ResourceManager.GetObject("delhover_2x__2_", resourceCulture);
        internal static Bitmap disk_abn_2x => (Bitmap)ResourceManager.GetObject("disk_abn_2x", resourceCulture);
        internal static Bitmap disk_def16 => (Bitmap)ResourceManager.GetObject("disk_def16", resourceCulture);
        internal static Bitmap disk_def32 => (Bitmap)ResourceManager.GetObject("disk_def32", resourceCulture);
        internal static Bitmap disk_def64 => (Bitmap)ResourceManager.GetObject("disk_def64", resourceCulture);
        internal static Bitmap downloadhover => (Bitmap)ResourceManager.GetObject("downloadhover", resourceCulture);
        internal static Bitmap downloadnormal => (Bitmap)ResourceManager.GetObject("downloadnormal", resourceCulture);
        internal static Bitmap downloadnouse => (Bitmap)ResourceManager.GetObject("downloadnouse", resourceCulture);
        internal static Bitmap enableLast => (Bitmap)ResourceManager.GetObject("enableLast", resourceCulture);
        internal static Bitmap enableNext => (Bitmap)ResourceManager.GetObject("enableNext", resourceCulture);
        internal static Bitmap errortips => (Bitmap)ResourceManager.GetObject("errortips", resourceCulture);
        internal static Bitmap exc16 => (Bitmap)ResourceManager.GetObject("exc16", resourceCulture);
        internal static Bitmap exc32 => (Bitmap)ResourceManager.GetObject("exc32", resourceCulture);
        internal static Bitmap exc64 => (Bitmap)ResourceManager.GetObject("exc64", resourceCulture);
        internal static Bitmap excellent_icon => (Bitmap)ResourceManager.GetObject("excellent_icon", resourceCulture);
        internal static Bitmap fewfiles => (Bitmap)ResourceManager.GetObject("fewfiles", resourceCulture);
        internal static Bitmap fewfiles2x => (Bitmap)ResourceManager.GetObject("fewfiles2x", resourceCulture);
        internal static Bitmap firmware_upgrade_icon => (Bitmap)ResourceManager.GetObject("firmware_upgrade_icon", resourceCulture);
        internal static Bitmap folder16 => (Bitmap)ResourceManager.GetObject("folder16", resourceCulture);
        internal static Bitmap folder32 => (Bitmap)ResourceManager.GetObject("folder32", resourceCulture);
        internal static Bitmap folder64 => (Bitmap)ResourceManager.GetObject("folder64", resourceCulture);
        internal static Bitmap h200_redlight => (Bitmap)ResourceManager.GetObject("h200_redlight", resourceCulture);
        internal static Bitmap h200_whitelight => (Bitmap)ResourceManager.GetObject("h200_whitelight", resourceCulture);
        internal static Bitmap h99bule => (Bitmap)ResourceManager.GetObject("h99bule", resourceCulture);
        internal static Bitmap h99orange => (Bitmap)ResourceManager.GetObject("h99orange", resourceCulture);
        internal static Bitmap h99sp => (Bitmap)ResourceManager.GetObject("h99sp", resourceCulture);
        internal static Bitmap headpic => (Bitmap)ResourceManager.GetObject("headpic", resourceCulture);
        internal static Bitmap help_hov => (Bitmap)ResourceManager.GetObject("help_hov", resourceCulture);
        internal static Bitmap help_nor_1_ => (Bitmap)ResourceManager.GetObject("help_nor_1_", resourceCulture);
        internal static Bitmap icon1 => (Bitmap)ResourceManager.GetObject("icon1", resourceCulture);
        internal static Bitmap last => (Bitmap)ResourceManager.GetObject("last", resourceCulture);
        internal static Bitmap lastenable => (Bitmap)ResourceManager.GetObject("lastenable", resourceCulture);
        internal static Bitmap lasthover => (Bitmap)ResourceManager.GetObject("lasthover", resourceCulture);
        internal static Bitmap lastnormal => (Bitmap)ResourceManager.GetObject("lastnormal", resourceCulture);
        internal static Bitmap listdown => (Bitmap)ResourceManager.GetObject("listdown", resourceCulture);
        internal static Bitmap loadingpic => (Bitmap)ResourceManager.GetObject("loadingpic", resourceCulture);
        internal static Bitmap maxhorver => (Bitmap)ResourceManager.GetObject("maxhorver", resourceCulture);
        internal static Bitmap maxnormal => (Bitmap)ResourceManager.GetObject("maxnormal", resourceCulture);
        internal static Bitmap min_hot => (Bitmap)ResourceManager.GetObject("min_hot", resourceCulture);
        internal static Bitmap min_normal => (Bitmap)ResourceManager.GetObject("min_normal", resourceCulture);
        internal static Bitmap minhover => (Bitmap)ResourceManager.GetObject("minhover", resourceCulture);
        internal static Bitmap minihorver => (Bitmap)ResourceManager.GetObject("minihorver", resourceCulture);
        internal static Bitmap mininormal => (Bitmap)ResourceManager.GetObject("mininormal", resourceCulture);
        internal static Bitmap mus16 => (Bitmap)ResourceManager.GetObject("mus16", resourceCulture);
        internal static Bitmap mus32 => (Bitmap)ResourceManager.GetObject("mus32", resourceCulture);
        internal static Bitmap mus64 => (Bitmap)ResourceManager.GetObject("mus64", resourceCulture);
        internal static Bitmap music => (Bitmap)ResourceManager.GetObject("music", resourceCulture);
        internal static Bitmap my_che => (Bitmap)ResourceManager.GetObject("my_che", resourceCulture);
        internal static Bitmap my_def => (Bitmap)ResourceManager.GetObject("my_def", resourceCulture);
        internal static Bitmap newtips => (Bitmap)ResourceManager.GetObject("newtips", resourceCulture);
        internal static Bitmap next => (Bitmap)ResourceManager.GetObject("next", resourceCulture);
        internal static Bitmap nextPlay => (Bitmap)ResourceManager.GetObject("nextPlay", resourceCulture);
        internal static Bitmap nextPlayH => (Bitmap)ResourceManager.GetObject("nextPlayH", resourceCulture);
        internal static Bitmap nextenabled => (Bitmap)ResourceManager.GetObject("nextenabled", resourceCulture);
        internal static Bitmap nexthover => (Bitmap)ResourceManager.GetObject("nexthover", resourceCulture);
        internal static Bitmap nextnormal => (Bitmap)ResourceManager.GetObject("nextnormal", resourceCulture);
        internal static Bitmap outsidepic => (Bitmap)ResourceManager.GetObject("outsidepic", resourceCulture);
        internal static Bitmap pausebt => (Bitmap)ResourceManager.GetObject("pausebt", resourceCulture);
        internal static Bitmap pdf16 => (Bitmap)ResourceManager.GetObject("pdf16", resourceCulture);
        internal static Bitmap pdf32 => (Bitmap)ResourceManager.GetObject("pdf32", resourceCulture);
        internal static Bitmap pdf64 => (Bitmap)ResourceManager.GetObject("pdf64", resourceCulture);
        internal static Bitmap pic16 => (Bitmap)ResourceManager.GetObject("pic16", resourceCulture);
        internal static Bitmap pic32 => (Bitmap)ResourceManager.GetObject("pic32", resourceCulture);
        internal static Bitmap pic64 => (Bitmap)ResourceManager.GetObject("pic64", resourceCulture);
        internal static Bitmap picfaildtips => (Bitmap)ResourceManager.GetObject("picfaildtips", resourceCulture);
        internal static Bitmap playProLight => (Bitmap)ResourceManager.GetObject("playProLight", resourceCulture);
        internal static Bitmap ppt16 => (Bitmap)ResourceManager.GetObject("ppt16", resourceCulture);
        internal static Bitmap ppt32 => (Bitmap)ResourceManager.GetObject("ppt32", resourceCulture);
        internal static Bitmap ppt64 => (Bitmap)ResourceManager.GetObject("ppt64", resourceCulture);
        internal static Bitmap progress => (Bitmap)ResourceManager.GetObject("progress", resourceCulture);
        internal static Bitmap pub16 => (Bitmap)ResourceManager.GetObject("pub16", resourceCulture);
        internal static Bitmap pub32 => (Bitmap)ResourceManager.GetObject("pub32", resourceCulture);
        internal static Bitmap pub64 => (Bitmap)ResourceManager.GetObject("pub64", resourceCulture);
        internal static Bitmap restorehover => (Bitmap)ResourceManager.GetObject("restorehover", resourceCulture);
        internal static Bitmap restorenormal => (Bitmap)ResourceManager.GetObject("restorenormal", resourceCulture);
        internal static Bitmap share_che => (Bitmap)ResourceManager.GetObject("share_che", resourceCulture);
        internal static Bitmap share_che1 => (Bitmap)ResourceManager.GetObject("share_che1", resourceCulture);
        internal static Bitmap share_che2 => (Bitmap)ResourceManager.GetObject("share_che2", resourceCulture);
        internal static Bitmap share_def1 => (Bitmap)ResourceManager.GetObject("share_def1", resourceCulture);
        internal static Bitmap share_def2 => (Bitmap)ResourceManager.GetObject("share_def2", resourceCulture);
        internal static Bitmap share_move => (Bitmap)ResourceManager.GetObject("share_move", resourceCulture);
        internal static Bitmap share_normal => (Bitmap)ResourceManager.GetObject("share_normal", resourceCulture);
        internal static Bitmap showpicennormal => (Bitmap)ResourceManager.GetObject("showpicennormal", resourceCulture);
        internal static Bitmap showpichover => (Bitmap)ResourceManager.GetObject("showpichover", resourceCulture);
        internal static Bitmap shpwpicenhover => (Bitmap)ResourceManager.GetObject("shpwpicenhover", resourceCulture);
        internal static Bitmap software_update => (Bitmap)ResourceManager.GetObject("software_update", resourceCulture);
        internal static Bitmap software_update_sel => (Bitmap)ResourceManager.GetObject("software_update_sel", resourceCulture);
        internal static Bitmap sourcepic => (Bitmap)ResourceManager.GetObject("sourcepic", resourceCulture);
        internal static Bitmap stop => (Bitmap)ResourceManager.GetObject("stop", resourceCulture);
        internal static Bitmap stop1 => (Bitmap)ResourceManager.GetObject("stop1", resourceCulture);
        internal static Bitmap stophover => (Bitmap)ResourceManager.GetObject("stophover", resourceCulture);
        internal static Bitmap t_del => (Bitmap)ResourceManager.GetObject("t_del", resourceCulture);
        internal static Bitmap t_transfer => (Bitmap)ResourceManager.GetObject("t_transfer", resourceCulture);
        internal static Bitmap t_view => (Bitmap)ResourceManager.GetObject("t_view", resourceCulture);
        internal static Bitmap tex16 => (Bitmap)ResourceManager.GetObject("tex16", resourceCulture);
        internal static Bitmap tex32 => (Bitmap)ResourceManager.GetObject("tex32", resourceCulture);
        internal static Bitmap tex64 => (Bitmap)ResourceManager.GetObject("tex64", resourceCulture);
        internal static Bitmap tran_che => (Bitmap)ResourceManager.GetObject("tran_che", resourceCulture);
        internal static Bitmap tran_def => (Bitmap)ResourceManager.GetObject("tran_def", resourceCulture);
        internal static Bitmap trans_done => (Bitmap)ResourceManager.GetObject("trans_done", resourceCulture);
        internal static Bitmap trans_wait => (Bitmap)ResourceManager.GetObject("trans_wait", resourceCulture);
        internal static Bitmap unk16 => (Bitmap)ResourceManager.GetObject("unk16", resourceCulture);
        internal static Bitmap unk32 => (Bitmap)ResourceManager.GetObject("unk32", resourceCulture);
        internal static Bitmap unk64 => (Bitmap)ResourceManager.GetObject("unk64", resourceCulture);
        internal static Bitmap up => (Bitmap)ResourceManager.GetObject("up", resourceCulture);
        internal static Bitmap vid16 => (Bitmap)ResourceManager.GetObject("vid16", resourceCulture);
        internal static Bitmap vid32 => (Bitmap)ResourceManager.GetObject("vid32", resourceCulture);
        internal static Bitmap vid64 => (Bitmap)ResourceManager.GetObject("vid64", resourceCulture);
        internal static Bitmap videoaction => (Bitmap)ResourceManager.GetObject("videoaction", resourceCulture);
        internal static Bitmap visio16 => (Bitmap)ResourceManager.GetObject("visio16", resourceCulture);
        internal static Bitmap visio32 => (Bitmap)ResourceManager.GetObject("visio32", resourceCulture);
        internal static Bitmap visio64 => (Bitmap)ResourceManager.GetObject("visio64", resourceCulture);
        internal static Bitmap voiceLight => (Bitmap)ResourceManager.GetObject("voiceLight", resourceCulture);
        internal static Bitmap voiceback => (Bitmap)ResourceManager.GetObject("voiceback", resourceCulture);
        internal static Bitmap voicedhover => (Bitmap)ResourceManager.GetObject("voicedhover", resourceCulture);
        internal static Bitmap voicehover => (Bitmap)ResourceManager.GetObject("voicehover", resourceCulture);
        internal static Bitmap wor16 => (Bitmap)ResourceManager.GetObject("wor16", resourceCulture);
        internal static Bitmap wor32 => (Bitmap)ResourceManager.GetObject("wor32", resourceCulture);
        internal static Bitmap wor64 => (Bitmap)ResourceManager.GetObject("wor64", resourceCulture);
        internal static Bitmap zip16 => (Bitmap)ResourceManager.GetObject("zip16", resourceCulture);
        internal static Bitmap zip32 => (Bitmap)ResourceManager.GetObject("zip32", resourceCulture);
        internal static Bitmap zip64 => (Bitmap)ResourceManager.GetObject("zip64", resourceCulture);
        internal static Bitmap 上一个 => (Bitmap)ResourceManager.GetObject("上一个", resourceCulture);
        internal static Bitmap 下一个 => (Bitmap)ResourceManager.GetObject("下一个", resourceCulture);
        internal static Bitmap 全屏 => (Bitmap)ResourceManager.GetObject("全屏", resourceCulture);
        internal static Bitmap 删除1 => (Bitmap)ResourceManager.GetObject("删除1", resourceCulture);
        internal static Bitmap 删除_1_ => (Bitmap)ResourceManager.GetObject("删除_1_", resourceCulture);
        internal static Bitmap 删除_1_1 => (Bitmap)ResourceManager.GetObject("删除_1_1", resourceCulture);
        internal static Bitmap 椭圆形2 => (Bitmap)ResourceManager.GetObject("椭圆形2", resourceCulture);
        internal static Bitmap 清空1 => (Bitmap)ResourceManager.GetObject("清空1", resourceCulture);
        internal static Bitmap 空间 => (Bitmap)ResourceManager.GetObject("空间", resourceCulture);
        internal static Bitmap 组_273 => (Bitmap)ResourceManager.GetObject("组_273", resourceCulture);
        internal static Bitmap 编组_20 => (Bitmap)ResourceManager.GetObject("编组_20", resourceCulture);
        internal static Bitmap 雷达动图_1_ => (Bitmap)ResourceManager.GetObject("雷达动图_1_", resourceCulture);
        internal static Bitmap 静音 => (Bitmap)ResourceManager.GetObject("静音", resourceCulture);
        internal static Bitmap 静音hover => (Bitmap)ResourceManager.GetObject("静音hover", resourceCulture);
        internal static Bitmap 音量 => (Bitmap)ResourceManager.GetObject("音量", resourceCulture);
    }
}
