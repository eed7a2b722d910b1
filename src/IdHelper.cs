/*
 * Holds shared constants: a parameter key string and a Size of 1000.
 */
namespace Com.Welrivex.Db {
    public static class IdHelper {

        public const string BBM_DelayTime_Key = "BBM_DelayTime_Key";

        public static readonly int Size = 1000;
    }
}
