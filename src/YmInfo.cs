namespace Com.Welrivex.Db {
    /// <summary>
    /// Row type for yminfo. YmInfoRepo.GetByLength looks entries up by Length.
    /// </summary>
    public class YmInfo : BaseEntity {
        /// <summary>
        /// 域模长
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// 域模宽
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 域模高
        /// </summary>
        public int Height { get; set; }


        /// <summary>
        /// 域模使用标识 0 不使用 1 使用 
        /// </summary>
        public int UseFlag { get; set; }
    }
}
