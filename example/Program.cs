/*
 * Walks through one production start-up. It applies schema.sql and replaces any existing batch
 * with a new one whose extra settings are serialized into Content. It then starts the batch,
 * queues bottom-mold, top-mold and main-line operations for it, and prints the counters the
 * repositories report. Finally it reads a JSON parameter with a default and runs the history
 * archive. The schema has to run first, because every later DbManager call reads or writes its
 * tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Com.Welrivex.Db;

// 产线程序启动时的用法示例
SqlHelperFactory.Create().ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
Console.WriteLine($"运行模式: {SysParam.SysRunModel}, 工位: {SysParam.SysPosition}");

DbManager.Batch.Delete();
var batch = new Batch { ProductLength = SysParam.ProductLength, ProductWidth = SysParam.ProductWidth, ProductHeight = 50, ProductCount = 3, CreateTime = DateTime.Now.ToString() };
batch.Content = batch.SerializeContent(new BatchContent { BBmLength = SysParam.BBmLength, BBmWidth = SysParam.BBmWidth, UseBBmFlag = 1 });
DbManager.Batch.Add(batch);
DbManager.Batch.UpdateBegin(batch.Id);
var cur = DbManager.Batch.GetByCur();
Console.WriteLine($"批次 {cur.Id}: {cur.ProductLength}x{cur.ProductWidth}x{cur.ProductHeight}, 状态 {(EmBatchState)cur.State}, 底模长 {cur.GetContnet().BBmLength}");

// Serial numbers continue from the current maximum. With a previous maximum of 7, the three new
// bottom-mold ops get 8, 9 and 10.
var serialNo = DbManager.BBmOp.GetMaxSerialNo() + 1;
DbManager.BBmOp.AddList(Enumerable.Range(0, 3).Select(i => new BBmOp { BatchId = batch.Id, SerialNo = serialNo + i, SlId = 1, CapId = i + 1 }).ToList());
DbManager.TBmOp.AddList(new List<TBmOp> { new TBmOp { BatchId = batch.Id, SerialNo = DbManager.TBmOp.GetMaxSerialNo() + 1, SlId = 1 } });
// The tests show GetTopSerialNo returns the serial number of the newest main-line row, which need
// not be the largest one.
DbManager.MainOp.AddList(new List<MainOp> { new MainOp { BatchId = batch.Id, SerialNo = DbManager.MainOp.GetTopSerialNo() + 1, CreateTime = DateTime.Now } });
var first = DbManager.BBmOp.GetByState((int)EmBmOpState.Init).First();
DbManager.BBmOp.UpdateStateById(first.Id, (int)EmBmOpState.CapFinish);
Console.WriteLine($"底模: 最大流水号 {DbManager.BBmOp.GetMaxSerialNo()}, 最大下芯序号 {DbManager.BBmOp.GetMaxCapId()}, 未完成 {DbManager.BBmOp.GetNotFinishCount()}");
Console.WriteLine($"顶模: 最大流水号 {DbManager.TBmOp.GetMaxSerialNo()}, 未完成 {DbManager.TBmOp.GetNotFinishCount()}");
foreach (var op in DbManager.MainOp.GetAll()) {
    Console.WriteLine($"主线: 流水号 {op.SerialNo}, 状态 {(EmMainOpState)op.State}");
}

var delay = ParamJsonRepo.GetValue(IdHelper.BBM_DelayTime_Key, new BBM_DelayTimeParam());
Console.WriteLine($"底模延时: {delay.DelayTime}");

DbManager.His.DeleteHis();
Console.WriteLine($"历史批次: {DbManager.His.GetIdListByAll().Count}, 含当前批次 {DbManager.His.GetIdListByAll().Any(x => x.Id == batch.Id)}");
