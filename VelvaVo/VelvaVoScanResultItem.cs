/*
 * Holds one meter found by a port scan: its port name and type number.
 */
namespace VelvaVo
{
    public class VelvaVoScanResultItem
    {
        public string CommPortName = "";
        public int GS_TypeNr;
    }
}
