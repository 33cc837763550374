namespace MinitabAddinTLB
{
    /// <summary>
    /// The kind of event the host passes to IMinitabAddin.OnNotify; no value is named here.
    /// </summary>
    public enum AddinNotifyType
    {
    }
}
