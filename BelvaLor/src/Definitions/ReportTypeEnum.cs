/*
 * Enumerates the report kinds the program distinguishes, from drink training and food plans
 * through measure, progress and diagram reports to group, balance, metabolic and function test
 * reports. Values are implicit, so inserting a member renumbers every later one.
 */
using System;

namespace BelvaLor.Definitions
{
    enum ReportTypeEnum
    {
        DrinkTraining,
        FoodPlan,
        FoodPlan2,
        Status,
        Dialysis,
        Measure,
        Measure2,
        Progress,
        ProgressDiagram,
        ProgressDiagram2,
        Data,
        Data5Points,
        BarProgress,
        BarProgress2,
        LowCarb,
        LowCarb2,
        RALBEVAN_AT,
        RALBEVAN_CH,
        RALBEVAN_Classic,
        RALBEVAN_Steak,
        MeasureList,
        GroupBarProgress,
        GroupData,
        GroupMeasure,
        XrdComparsion,
        CRDE,
        PrdMeasure,
        MetabolicTestReport,
        BalanceReport,
        FirstInfoReport,
        PelbebexProgress,
        PelbebexOrders,
        FunctionTestReport,
        Brivenia,
        BiaBericht
    };
}
