/*
 * Declares three plain data structs for UIM motor modules. BASIC_ACK_OBJ and BASIC_FBK_OBJ have
 * identical fields: enable, direction and ACR flags plus unsigned status values. MDL_INFO_OBJ
 * holds the CAN node identity, the current, capability flags, a version number and a model name.
 */
namespace UimMotorInterface
{
    public struct BASIC_ACK_OBJ
    {
        public uint uiReserv;
        public bool bENA;
        public bool bDIR;
        public bool bACR;
        public uint uiMCS;
        public uint uiCUR;
        public uint uiSPD;
        public uint uiSTP;
    }

    public struct BASIC_FBK_OBJ
    {
        public uint uiReserv;
        public bool bENA;
        public bool bDIR;
        public bool bACR;
        public uint uiMCS;
        public uint uiCUR;
        public uint uiSPD;
        public uint uiSTP;
    }

    public struct MDL_INFO_OBJ
    {
        public uint uiCANNodeID;
        public uint uiCANNodeType;
        public uint uiCurrent;
        public bool bIntegrationEncode;
        public bool bEnCode;
        public bool bMotion;
        public bool b2Sensor;
        public bool b4Sensor;
        public ushort uiFirewareVersion;
        /// <summary>
        /// This is the only reference-type field, so copying the struct shares the same string
        /// instance.
        /// </summary>
        public string szModelName;
    }
}
