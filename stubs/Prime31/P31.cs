// Stand-in for the Prime31 plugins' P31 namespace (MSCloudCtl has `using P31;`); billing calls come with the store issue.
namespace P31
{
    /// <summary>Billing stand-in, filled by the store issue.</summary>
    public static class GoogleIABStandIn { }
}
