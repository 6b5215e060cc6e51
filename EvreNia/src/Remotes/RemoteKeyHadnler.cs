namespace EvreNia.Remotes {
    /// <summary>
    /// 遥控按键处理，返回是否已处理
    /// </summary>
    public delegate bool RemoteKeyHadnler(RemoteKey key);

    /// <summary>
    /// 遥控器原始数据
    /// </summary>
    public delegate void RemoteDataHadnler(string data);
}
