-- Com.Welrivex.Db 建表脚本 (SQLite)
-- his_ 表与原表列顺序一致，HisBatchRepo 用 SELECT * 复制
-- bbmop、tbmop、mainop 的 id 可能重复，不设主键

create table if not exists batch (
    id integer primary key, imstaskId integer, productLength integer, productWidth integer,
    productHeight integer, productCount integer, completeQty integer, maleFlag integer,
    content text, state integer, createTime text, beginTime text, endTime text);

create table if not exists his_batch (
    id integer primary key, imstaskId integer, productLength integer, productWidth integer,
    productHeight integer, productCount integer, completeQty integer, maleFlag integer,
    content text, state integer, createTime text, beginTime text, endTime text);

create table if not exists bbmop (
    id integer, batchId integer, serialNo integer, slId integer, slLength integer,
    compentLength integer, cutLength integer, lostFlag integer, capId integer, capCount integer,
    state integer, createTime text default (datetime('now', 'localtime')));

create table if not exists his_bbmop (
    id integer, batchId integer, serialNo integer, slId integer, slLength integer,
    compentLength integer, cutLength integer, lostFlag integer, capId integer, capCount integer,
    state integer, createTime text);

create table if not exists tbmop (
    id integer, batchId integer, serialNo integer, slId integer, slLength integer,
    compentLength integer, cutLength integer, lostFlag integer,
    state integer, createTime text default (datetime('now', 'localtime')));

create table if not exists his_tbmop (
    id integer, batchId integer, serialNo integer, slId integer, slLength integer,
    compentLength integer, cutLength integer, lostFlag integer,
    state integer, createTime text);

create table if not exists mainop (
    id integer, batchId integer, serialNo integer, state integer, createTime text);

create table if not exists bmminfo (
    id integer primary key, length integer, height integer, useFlag integer);

create table if not exists yminfo (
    id integer primary key, length integer, width integer, height integer, useFlag integer);

create table if not exists bmwidthrule (
    id integer primary key, minWidth integer, maxWidth integer, bmWidth integer, state integer);

create table if not exists imstask (
    id integer primary key, productionOrderId text, planLineId text, detailVersion text,
    scheduleDate text, customerName text, projectName text, projectRequirement text,
    planCode text, productionOrderCode text, itemCode text, itemName text,
    thickness real, width1 real, width2 real, length real,
    steelCoilA text, membraneA text, steelCoilB text, membraneB text,
    centerReinforcementQty integer, borderReinforcementQty integer, rockWoolDensity real,
    pipeCount integer, hasMaleGroove integer, isRockWool integer,
    bottomGlassMagnesium text, topGlassMagnesium text, noGlassMagnesium integer,
    planQty integer, completedQty integer default 0, completedTime text,
    submitState integer, submitFailState integer, submitTime text, submitMessage text,
    submitFailTime text, createTime text, updateTime text);
