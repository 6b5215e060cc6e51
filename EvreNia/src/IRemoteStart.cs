namespace EvreNia {
    /// <summary>
    /// 遥控程序接口
    /// </summary>
    public interface IRemoteStart {
        /// <summary>
        /// 开始
        /// </summary>
        void Start();
    }
}
