/*
 * Keeps a firmware version and model for each servo ID and answers feature questions by comparing
 * the stored version against fixed thresholds. GetData must be called for an ID first; an ID never
 * recorded reports neither multi-turn nor origin-point support.
 */
using System.Collections.Generic;

namespace JaltaVik.Servo
{
    /// <summary>
    /// 固件描述数据
    /// </summary>
    internal class MetaData
    {
        public ushort Version { get; set; }

        public ushort Model { get; set; }
    }
    
    /// <summary>
    /// 用于指示功能是否可用
    /// </summary>
    public static class FeatureIndicator
    {
        private static Dictionary<byte,MetaData> _meta = new Dictionary<byte,MetaData>();

        public static void GetData(byte id, ushort version = 100, ushort model = 257)
        {
            if(!_meta.ContainsKey(id))
            {
                _meta.Add(id,new MetaData());
            }

            _meta[id].Version = version;
            _meta[id].Model = model;
        }

        public static bool MultiTurnEnabled(byte id)
        {
            // Example: version 0x0300 passes this threshold but not the 0x0308 one below.
            return _meta.ContainsKey(id) && (_meta[id].Version >= 0x0213); 
        }

        public static bool OriginPointEnable(byte id)
        {
            return _meta.ContainsKey(id) && (_meta[id].Version >= 0x0308);
        }

        public static bool CenterPointOffsetEnabled(byte id)
        {
            // Also true for every ID never passed to GetData.
            return !OriginPointEnable(id);
        }
    }               
}
