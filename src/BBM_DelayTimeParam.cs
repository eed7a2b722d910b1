namespace Com.Welrivex.Db {


    public class BBM_DelayTimeParam {

        /// <summary>
        /// Defaults to 60 when an instance is created without setting DelayTime.
        /// </summary>
        public int DelayTime { get; set; } = 60;


    }
}
