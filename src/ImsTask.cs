/*
 * Data class for an ImsTask row, made of plain fields plus read-only text properties for display.
 * The numeric fields use negative values to mean unknown. The *Text properties turn any negative
 * count, density or flag into 未知, and an empty bottomGlassMagnesium or topGlassMagnesium into 未知
 * as well.
 */
namespace Com.Welrivex.Db {
    public class ImsTask : BaseEntity {
        public string productionOrderId { get; set; }
        public string planLineId { get; set; }
        public string detailVersion { get; set; }
        public string scheduleDate { get; set; }
        public string customerName { get; set; }
        public string projectName { get; set; }
        public string projectRequirement { get; set; }
        public string planCode { get; set; }
        public string productionOrderCode { get; set; }
        public string itemCode { get; set; }
        public string itemName { get; set; }
        /// <summary>
        /// 板厚
        /// </summary>
        public double thickness { get; set; }
        /// <summary>
        /// 宽度1
        /// </summary>
        public double width1 { get; set; }
        /// <summary>
        /// 宽度2
        /// </summary>
        public double width2 { get; set; }
        /// <summary>
        /// 长
        /// </summary>
        public double length { get; set; }
        public string steelCoilA { get; set; }
        public string membraneA { get; set; }
        public string steelCoilB { get; set; }
        public string membraneB { get; set; }
        public int centerReinforcementQty { get; set; }
        public int borderReinforcementQty { get; set; }
        public double rockWoolDensity { get; set; }
        public int pipeCount { get; set; }
        public int hasMaleGroove { get; set; }
        public int isRockWool { get; set; }
        public string bottomGlassMagnesium { get; set; }
        public string topGlassMagnesium { get; set; }
        public int noGlassMagnesium { get; set; }
        public int planQty { get; set; }
        public int completedQty { get; set; }
        public string completedTime { get; set; }
        public int submitState { get; set; }
        public int submitFailState { get; set; }
        public string submitTime { get; set; }
        public string submitMessage { get; set; }
        public string submitFailTime { get; set; }
        public string createTime { get; set; }
        public string updateTime { get; set; }

        /// <summary>
        /// Formats length×width1×thickness with at most two decimals and no trailing zeros; for
        /// example, 6000, 1150.5 and 100 give 6000×1150.5×100. width2 is not used.
        /// </summary>
        public string spec {
            get {
                return string.Format("{0:0.##}×{1:0.##}×{2:0.##}", length, width1,thickness);
            }
        }

        /// <summary>
        /// Remaining quantity, floored at zero: planQty 10 and completedQty 12 give -2, which is
        /// returned as 0.
        /// </summary>
        public int waitQty {
            get {
                int qty = planQty - completedQty;
                return qty >= 0 ? qty : 0;
            }
        }

        /// <summary>
        /// Zero prints as 0; only a negative value becomes 未知.
        /// </summary>
        public string centerReinforcementQtyText {
            get {
                return CountText(centerReinforcementQty);
            }
        }

        public string borderReinforcementQtyText {
            get {
                return CountText(borderReinforcementQty);
            }
        }

        /// <summary>
        /// Density 45.678 shows as 45.68 and 0 shows as 0; only a value below zero becomes 未知.
        /// </summary>
        public string rockWoolDensityText {
            get {
                return rockWoolDensity >= 0 ? rockWoolDensity.ToString("0.##") : "未知";
            }
        }

        public string pipeCountText {
            get {
                return pipeCount >= 0 ? pipeCount.ToString() : "未知";
            }
        }

        /// <summary>
        /// Uses FlagText: 1 shows 是, 0 or any other non-negative value shows 否, and a negative
        /// value shows 未知. For example, 2 shows 否.
        /// </summary>
        public string hasMaleGrooveText {
            get {
                return FlagText(hasMaleGroove);
            }
        }

        public string isRockWoolText {
            get {
                return FlagText(isRockWool);
            }
        }

        /// <summary>
        /// Null or empty shows 未知; any other text is shown unchanged.
        /// </summary>
        public string bottomGlassMagnesiumText {
            get {
                return string.IsNullOrEmpty(bottomGlassMagnesium) ? "未知" : bottomGlassMagnesium;
            }
        }

        public string topGlassMagnesiumText {
            get {
                return string.IsNullOrEmpty(topGlassMagnesium) ? "未知" : topGlassMagnesium;
            }
        }

        /// <summary>
        /// Shared by both reinforcement counts: zero and positive values print as numbers, and a
        /// negative value means unknown.
        /// </summary>
        private static string CountText(int value) {
            return value >= 0 ? value.ToString() : "未知";
        }

        /// <summary>
        /// The negative check comes first, so -1 gives 未知 before the test against 1.
        /// </summary>
        private static string FlagText(int value) {
            if (value < 0) {
                return "未知";
            }
            return value == 1 ? "是" : "否";
        }
    }
}
