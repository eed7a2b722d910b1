/*
 * Gives the program one shared instance of each repository through a static property. Each getter
 * creates its repository on first access, stores it in a static field and returns that same object
 * on every later access. No member resets the fields, so each instance lives as long as the
 * process.
 */
namespace Com.Welrivex.Db {

    public class DbManager {

        #region 批次单例

        /// <summary>
        /// Stays null until Batch is first read.
        /// </summary>
        private static BatchRepo _batch;
        public static BatchRepo Batch {
            get {
                if (_batch == null) {
                    _batch = new BatchRepo();
                }
                return _batch;
            }
        }

        #endregion

        #region 腹模单例

        private static BmmInfoRepo _bmmInfo;
        /// <summary>
        /// Same create-on-first-read pattern as Batch.
        /// </summary>
        public static BmmInfoRepo BmmInfo {
            get {
                if (_bmmInfo == null) {
                    _bmmInfo = new BmmInfoRepo();
                }
                return _bmmInfo;
            }
        }

        #endregion

        #region 翻砂顶模单例

        private static BBmOpRepo _bbmOp;
        /// <summary>
        /// Same create-on-first-read pattern as Batch.
        /// </summary>
        public static BBmOpRepo BBmOp {
            get {
                if (_bbmOp == null) {
                    _bbmOp = new BBmOpRepo();
                }
                return _bbmOp;
            }
        }

        #endregion

        #region 普通顶模单例

        private static TBmOpRepo _tbmOp;
        /// <summary>
        /// Same create-on-first-read pattern as Batch.
        /// </summary>
        public static TBmOpRepo TBmOp {
            get {
                if (_tbmOp == null) {
                    _tbmOp = new TBmOpRepo();
                }
                return _tbmOp;
            }
        }

        #endregion

        #region 腹模宽度规则

        private static BmWidthRuleRepo _bmWidth;
        /// <summary>
        /// Serves the BmWidthRule rows.
        /// </summary>
        public static BmWidthRuleRepo BmWidth {
            get {
                if (_bmWidth == null) {
                    _bmWidth = new BmWidthRuleRepo();
                }
                return _bmWidth;
            }
        }

        #endregion

        #region 域模规则

        private static YmInfoRepo _ymInfo;
        /// <summary>
        /// Serves the YmInfo rows.
        /// </summary>
        public static YmInfoRepo YmInfo {
            get {
                if (_ymInfo == null) {
                    _ymInfo = new YmInfoRepo();
                }
                return _ymInfo;
            }
        }

        #endregion


        #region 历史批次仓储

        private static HisBatchRepo _his;
        /// <summary>
        /// HisBatchRepo itself reads DbManager.Batch inside DeleteHis, so a call to DeleteHis
        /// touches both singletons.
        /// </summary>
        public static HisBatchRepo His {
            get {
                if (_his == null) {
                    _his = new HisBatchRepo();
                }
                return _his;
            }
        }

        #endregion

        #region 报工单上行单

        private static MainOpRepo _mainOp;
        /// <summary>
        /// Same create-on-first-read pattern as Batch.
        /// </summary>
        public static MainOpRepo MainOp {
            get {
                if (_mainOp == null) {
                    _mainOp = new MainOpRepo();
                }
                return _mainOp;
            }
        }

        #endregion


        #region 生产订单仓储

        private static ImsTaskRepo _imsTask;
        /// <summary>
        /// Same create-on-first-read pattern as Batch.
        /// </summary>
        public static ImsTaskRepo ImsTask {
            get {
                if (_imsTask == null) {
                    _imsTask = new ImsTaskRepo();
                }
                return _imsTask;
            }
        }

        #endregion


    }
}
