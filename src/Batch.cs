using System;
using Com.Common;
using Newtonsoft.Json;

namespace Com.Welrivex.Db {
    /// <summary>
    /// Shape of the JSON kept in Batch.Content. It is read through GetContnet and written through
    /// SerializeContent.
    /// </summary>
    public class BatchContent {
        /// <summary>
        /// 翻砂底模 高
        /// </summary>
        public float BBmHeight { get; set; }

        /// <summary>
        /// 翻砂底模长
        /// </summary>
        public float BBmLength { get; set; }

        /// <summary>
        /// 翻砂底模宽
        /// </summary>
        public float BBmWidth { get; set; }

        /// <summary>
        /// 顶模 高
        /// </summary>
        public float TBmHeight { get; set; }

        /// <summary>
        /// 顶模 长
        /// </summary>
        public float TBmLength { get; set; }

        /// <summary>
        /// 顶模宽
        /// </summary>
        public float TBmWidth { get; set; }


        /// <summary>
        /// 域模高
        /// </summary>
        public float YmHeight { get; set; }

        /// <summary>
        /// 域模长
        /// </summary>
        public float YmLength { get; set; }

        /// <summary>
        /// 域模宽
        /// </summary>
        public float YmWidth { get; set; }

        public float Ym1 { get; set; }
        public int Ym2 { get; set; }
        public int Ym3 { get; set; }

        /// <summary>
        /// 翻砂底模使用标识
        /// </summary>
        public int UseBBmFlag { get; set; }

        /// <summary>
        /// 域模使用标识
        /// </summary>
        public int UseYmFlag { get; set; }

        /// <summary>
        /// 顶模使用标识
        /// </summary>
        public int UseTopFlag { get; set; }

        /// <summary>
        /// 顶模使用标识
        /// </summary>
        public int UseTBmFlag { get; set; }
    }


    /// <summary>
    /// Row type for the batch table. BatchRepo writes beginTime and endTime with
    /// DateTime.Now.ToString(), so those strings follow the current culture's date format rather
    /// than a fixed one.
    /// </summary>
    public class Batch: BaseEntity {

        public long ImstaskId { get; set; }
        /// <summary>
        /// 板长
        /// </summary>
        public int ProductLength { get; set; }
        /// <summary>
        /// 板宽
        /// </summary>
        public int ProductWidth { get; set; }
        /// <summary>
        /// 板厚
        /// </summary>
        public int ProductHeight { get; set; }
        /// <summary>
        /// 目标产量
        /// </summary>
        public int ProductCount { get; set; }

        /// <summary>
        /// 完成数量
        /// </summary>
        public int CompleteQty { get; set; }
        /// <summary>
        /// 公母槽标识 0 公 1 母
        /// </summary>
        public int MaleFlag { get; set; }

        /// <summary>
        /// 配置文件信息
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 批次状态 0 默认 1 开始 2 结束
        /// </summary>
        public int State { get; set; }

        public string CreateTime { get; set; }

        public string BeginTime { get; set; }

        public string EndTime { get; set; }
        /// <summary>
        /// Returns null both when Content is null or empty and when parsing fails, so callers
        /// cannot tell the two apart. The parse error is only logged.
        /// </summary>
        public BatchContent GetContnet() {
            if(string.IsNullOrEmpty(Content)) {
                return null;
            }
            try {
                return JsonConvert.DeserializeObject<BatchContent>(Content);
            } catch (Exception e) {
                LogHelper.Error("Batch.GetContnet 异常，" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Null becomes an empty string, which GetContnet then reads back as null, not as an empty
        /// BatchContent.
        /// </summary>
        public string SerializeContent(BatchContent content) {
            if (content == null) {
                return string.Empty;
            }
            return JsonConvert.SerializeObject(content);
        }

    }


}
