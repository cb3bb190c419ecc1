namespace ICU.QAS.ViewModel.BaseViewModel
{
    public enum CloseType
    {
        /// <summary>
        /// Unknown comes first, so it is the default (0) value of a CloseType.
        /// </summary>
        Unknown,// 未知
        Cancel, // 取消
        OK,     // 确定
    }
}
