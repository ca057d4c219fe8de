namespace Veltelio.Postprocessor.Main.Connector
{
    /// <summary>
    /// Holds the post tester object of this application domain, to which the remote
    /// conPostTesterMethods forward the connector's calls.
    /// </summary>
    public static class conPostTesterProxy
    {
        public static IPostTesterWrapper PostTester { get; set; }
    }
}
