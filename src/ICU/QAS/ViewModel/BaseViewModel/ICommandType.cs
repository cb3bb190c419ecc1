namespace ICU.QAS.ViewModel.BaseViewModel
{
    /// <summary>
    /// 命令类型
    /// </summary>
    public enum ICommandType
    {
        Query,         //查询
        ExportExcel,   //导出
        Print,         //打印
        /// <summary>
        /// Numbering jumps to 11 and continues from there: Save is 13 and MixMedication is 19.
        /// Inserting a member shifts every later value.
        /// </summary>
        SpecialMedication = 11,   //特殊药
        OperationEvent, //事件操作
        Save,           //保存
        SaveAndGoon,    //保存并继续
        Close,          //关闭
        POAnalgesia,  //术后镇痛
        Insert,         //插入
        Delete,         //删除
        MixMedication,      //配液

        Test = 30,
    }
}
