public enum ServerType
{
    /// <summary>
    /// All is 2, which covers both server kinds rather than being a third server.
    /// </summary>
    TestServer = 0, //测试服
    OfficialServer = 1,  //正式服
    All = 2,//全部
}
