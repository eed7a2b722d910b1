/*
 * Holds one width rule: minWidth and maxWidth bounds, a bmWidth value and a state flag.
 */
namespace Com.Welrivex.Db {
    public class BmWidthRule : BaseEntity {
        /// <summary>
        /// 腹模最小宽度
        /// </summary>
        public int minWidth { get; set; }
        /// <summary>
        /// 腹模最大宽度
        /// </summary>
        public int maxWidth { get; set; }
        /// <summary>
        /// 腹模宽度
        /// </summary>
        public int bmWidth { get; set; }
        public int state { get; set; }

        public string stateName {
            get {
                // Only state 1 shows 禁用; any other value, including 0, shows 使用.
                return state == 1 ? "禁用" : "使用";
            }
        }
    }
}
