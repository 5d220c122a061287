using System;

namespace SoldeMex
{
    /// <summary>
    /// Managed form of a device record: what SADP discovery reports (tagSADP_DEVICE_INFO /
    /// SSADPINFO in UIDef.cs), what the QR code carries (QRcodeInfo) and the deviceinfo table row.
    /// m_strUID is the P2P id, written "uid" or "uid:rct" when the QR code names a relay
    /// ("o" = OrbWeb).
    /// </summary>
    public class DeviceInfo
    {
        public string m_strSerialNo;            // szSerialNO
        public string m_strMAC;                 // szMAC
        public string m_strIPv4Address;         // szIPv4Address
        public string m_strDeviceSoftVersion;   // szDeviceSoftwareVersion
        public string m_strDSPVersion;          // szDSPVersion
        public string m_strDeviceType;          // dwDeviceType
        public string m_strDeviceDesc;          // szDevDesc, the model
        public string m_strUserDesc;
        public string m_strUID;
        public string m_rct;
        public int m_nHttpPort;                 // wHttpPort
        public bool m_bActived;                 // byActivated

        /// <summary>
        /// The P2P id without the ":rct" suffix.
        /// </summary>
        public string GetUUID()
        {
            if (string.IsNullOrEmpty(m_strUID))
            {
                return m_strUID;
            }
            int pos = m_strUID.IndexOf(':');
            return pos < 0 ? m_strUID : m_strUID.Substring(0, pos);
        }

        private string GetRct()
        {
            if (!string.IsNullOrEmpty(m_strUID))
            {
                int pos = m_strUID.IndexOf(':');
                if (pos >= 0)
                {
                    return m_strUID.Substring(pos + 1);
                }
            }
            return m_rct;
        }

        /// <summary>
        /// True when the QR code marked the device as reached through the OrbWeb relay (rct "o").
        /// </summary>
        public bool IsOrbwebscn()
        {
            return GetRct() == "o";
        }

        /// <summary>
        /// The callers start the OrbWeb tunnel when this is false and the TUTK tunnel when it is
        /// true (DataInfoManager.IsOrbwebDevice is its negation), so it is the negation of
        /// IsOrbwebscn.
        /// </summary>
        public bool IsOrbweb()
        {
            return !IsOrbwebscn();
        }

        public string GetSoftVersion()
        {
            return m_strDeviceSoftVersion;
        }

        public void FromQRcodeInfo(QRcodeInfo info)
        {
            if (info == null)
            {
                return;
            }
            m_strSerialNo = info.strSN;
            m_strMAC = info.strMAC;
            m_strDeviceDesc = info.strModel;
            m_strUID = info.strInfo;
            m_rct = info.strRct;
        }
    }
}
