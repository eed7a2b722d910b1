namespace Com.Welrivex.Db {
    /// <summary>
    /// Holds length and height only; unlike YmInfo, it has no width.
    /// </summary>
    public class BmmInfo: BaseEntity {

        /// <summary>
        /// 腹模长
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// 腹模高
        /// </summary>
        public int Height { get; set; }


        /// <summary>
        /// 腹模使用标识 0 不使用 1 使用 
        /// </summary>
        public int UseFlag { get; set; }
    }
}
