// Stand-in for the Yitter.IdGenerator package, which the package registry here does not serve.
// It holds only what Com.Welrivex.Db calls: YitIdHelper.NextId(), a time-based id (milliseconds
// since 2020-01-01, shifted left, plus a sequence inside one millisecond), unique and strictly
// increasing within a process, because the repos order rows by id as insertion order.
using System;

namespace Yitter.IdGenerator {
    public static class YitIdHelper {

        private const int SeqBitLength = 12;

        private static readonly long BaseTime = new DateTimeOffset(2020, 1, 1, 0, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();

        private static readonly object _lock = new object();

        private static long _lastId;

        /// <summary>
        /// 生成下一个Id
        /// </summary>
        public static long NextId() {
            lock (_lock) {
                long id = (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - BaseTime) << SeqBitLength;
                // 同一毫秒内（或时钟回拨时）在上一个Id上递增序列
                _lastId = id > _lastId ? id : _lastId + 1;
                return _lastId;
            }
        }
    }
}
