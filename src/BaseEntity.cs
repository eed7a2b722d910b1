namespace Com.Welrivex.Db {
    public class BaseEntity {
        /// <summary>
        /// The repos overwrite this with YitIdHelper.NextId() before inserting, so a caller-set
        /// value is never stored.
        /// </summary>
        public long Id { get; set; }
    }
}
