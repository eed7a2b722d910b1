/*
 * Exposes application settings as static properties. Each property is backed by the
 * AppConfigHelper entry whose key is its own name through nameof, so renaming a property changes
 * the key it reads and writes. No value is held in this class: every get reads the configuration
 * and every set writes it. Enum settings are stored as text labels and mapped back by exact string
 * comparison. Numbers and flags are parsed from text on each read, and plain strings pass through
 * unchanged.
 */
using Com.Common;

namespace Com.Welrivex.Db
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public class SysParam
    {
        /// <summary>
        /// 系统运行模式,开发模式/生产模式
        /// </summary>
        public static EmSysRunModel SysRunModel
        {
            get
            {
                // The stored label is compared exactly and case-sensitively, and the production
                // and test labels map to Prod and Test.
                string paramValue = AppConfigHelper.GetValueByKey(nameof(SysRunModel));
                if (paramValue.Equals("生产"))
                {
                    return EmSysRunModel.Prod;
                } else if (paramValue.Equals("测试"))
                {
                    return EmSysRunModel.Test;
                }
                // Any other text, including the development label written by the setter, reads
                // back as Dev.
                return EmSysRunModel.Dev;
            }
            set
            {
                string paramValue;
                if (value == EmSysRunModel.Prod)
                {
                    paramValue = "生产";
                } else if (value == EmSysRunModel.Test)
                {
                    paramValue = "测试";
                }
                else
                {
                    // Dev is written with its own label, which the getter maps back to Dev only
                    // through its fallback.
                    paramValue = "开发";
                }
                // The key is "SysRunModel" from nameof, the same key the getter reads.
                AppConfigHelper.SetValueByKey(nameof(SysRunModel), paramValue);
            }
        }
        /// <summary>
        /// 系统更新的url
        /// </summary>
        public static string SysUpdateUrl 
        { 
            get
            {
                // Returned as stored, with no parsing or checks.
                return AppConfigHelper.GetValueByKey(nameof(SysUpdateUrl));
            } 
            set
            {
                AppConfigHelper.SetValueByKey(nameof(SysUpdateUrl), value);
            }
        }

        /// <summary>
        /// opc 网址
        /// </summary>
        public static string OpcUrl { get {
                return AppConfigHelper.GetValueByKey(nameof(OpcUrl));
            }
            set {
                // Writes the text as given, without checking it.
                AppConfigHelper.SetValueByKey(nameof(OpcUrl), value);
            } }

        /// <summary>
        /// 是主线还是底模
        /// 主机模式
        /// </summary>
        public static EmSysPosition SysPosition {
            get
            {
                // The labels are the enum member names in upper case, and the comparison is
                // case-sensitive, so "bbm" falls through to MAIN.
                string paramValue = AppConfigHelper.GetValueByKey(nameof(SysPosition));
                if (paramValue.Equals("BBM"))
                {
                    return EmSysPosition.BBM;
                }
                else if (paramValue.Equals("TOP"))
                {
                    return EmSysPosition.TOP;
                } else if (paramValue.Equals("TBM"))
                {
                    return EmSysPosition.TBM;
                }
                else if (paramValue.Equals("MD"))
                {
                    return EmSysPosition.MD;
                }
                // Both an unknown label and the literal "MAIN" end up here.
                return EmSysPosition.MAIN;
            }
            set
            {
                string paramValue;
                if (value == EmSysPosition.BBM)
                {
                    paramValue = "BBM";
                } else if (value== EmSysPosition.TOP)
                {
                    paramValue = "TOP";
                } else if (value == EmSysPosition.TBM)
                {
                    paramValue = "TBM";
                }
                else if (value == EmSysPosition.MD)
                {
                    paramValue = "MD";
                }
                else
                {
                    // MAIN is written explicitly, though the getter would also return MAIN for any
                    // unknown label.
                    paramValue = "MAIN";
                }
                // The key is "SysPosition", the property name.
                AppConfigHelper.SetValueByKey(nameof(SysPosition), paramValue);
            }
        }
        /// <summary>
        /// 成品大板间隔物
        /// </summary>
        public static int ProductInterval
        {
            get
            {
                // int.Parse turns the stored text into a number on each read; text such as "12.5"
                // or "abc" makes it throw FormatException.
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(ProductInterval)));
            }
            set
            {
                // Written with int.ToString, which the getter's int.Parse reads back unchanged;
                // for example, 300 is stored as "300".
                AppConfigHelper.SetValueByKey(nameof(ProductInterval), value.ToString());
            }
        }
        /// <summary>
        /// 剩余底膜最小长度
        /// </summary>
        public static int RemainBmmMinLength
        {
            get
            {
                // No value is cached here; each read goes back to AppConfigHelper and parses
                // again.
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(RemainBmmMinLength)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(RemainBmmMinLength), value.ToString());
            }
        }
        /// <summary>
        /// 成品长度
        /// </summary>
        public static int ProductLength
        {
            get
            {
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(ProductLength)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(ProductLength), value.ToString());
            }
        }
        /// <summary>
        /// 成品宽度
        /// </summary>
        public static int ProductWidth
        {
            get
            {
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(ProductWidth)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(ProductWidth), value.ToString());
            }
        }
        /// <summary>
        /// 底膜长度
        /// 配置文件
        /// </summary>
        public static int BBmLength
        {
            get
            {
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(BBmLength)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(BBmLength), value.ToString());
            }
        }
        /// <summary>
        /// 底膜宽度
        /// </summary>
        public static int BBmWidth
        {
            get
            {
                // Each size setting has its own key, so changing one leaves the others as stored.
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(BBmWidth)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(BBmWidth), value.ToString());
            }
        }
        /// <summary>
        /// 底膜厚度
        /// 配置文件
        /// </summary>
        public static int BBmHeight
        {
            get
            {
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(BBmHeight)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(BBmHeight), value.ToString());
            }
        }
        /// <summary>
        /// 底模裁切最小长度
        /// 配置文件
        /// </summary>
        public static int BBmCutMinLength
        {
            get
            {
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(BBmCutMinLength)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(BBmCutMinLength), value.ToString());
            }
        }
        /// <summary>
        /// 底模是否启动
        /// </summary>
        public static bool BBmStart
        {
            get
            {
                // bool.Parse accepts "True" or "False" in any letter case; the setter writes
                // value.ToString(), which gives "True" or "False", so the round trip holds.
                return bool.Parse(AppConfigHelper.GetValueByKey(nameof(BBmStart)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(BBmStart), value.ToString());
            }
        }
        
        /// <summary>
        /// 底模剩余长度
        /// </summary>
        public static int BBmRemainLength
        {
            get
            {
                // Like the other lengths, this is parsed from text, so the stored value must be a
                // plain integer such as "1500".
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(BBmRemainLength)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(BBmRemainLength), value.ToString());
            }
        }
        /// <summary>
        /// 底模的所有下芯的最大长度
        /// </summary>
        public static int BBmCapMaxLength
        {
            get
            {
                // Parsed on each read, so two reads can differ if the configuration changes in
                // between.
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(BBmCapMaxLength)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(BBmCapMaxLength), value.ToString());
            }
        }
        /// <summary>
        /// 第一刀下芯膜料的最大长度
        /// </summary>
        public static int CompentCapFirstMaxLength
        {
            get
            {
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(CompentCapFirstMaxLength)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(CompentCapFirstMaxLength), value.ToString());
            }
        }
        /// <summary>
        /// 底模plcIp
        /// </summary>
        public static string BBmPlcIp
        {
            get
            {
                // The address text is returned as stored, with no format check.
                return AppConfigHelper.GetValueByKey(nameof(BBmPlcIp));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(BBmPlcIp), value);
            }
        }
        /// <summary>
        /// 顶膜plcIp
        /// </summary>
        public static string TBmPlcIp
        {
            get
            {
                // As with BBmPlcIp, the text is returned as stored.
                return AppConfigHelper.GetValueByKey(nameof(TBmPlcIp));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(TBmPlcIp), value);
            }
        }
        /// <summary>
        /// 超过该长度丢弃
        /// </summary>
        public static int BBmLostSuperLength
        {
            get
            {
                // int.Parse also rejects values outside the Int32 range; for example, "3000000000"
                // throws OverflowException.
                return int.Parse(AppConfigHelper.GetValueByKey(nameof(BBmLostSuperLength)));
            }
            set
            {
                AppConfigHelper.SetValueByKey(nameof(BBmLostSuperLength), value.ToString());
            }
        }
    }
}
