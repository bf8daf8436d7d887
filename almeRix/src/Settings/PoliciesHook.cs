namespace almeRix.Settings
{
    /// <summary>
    /// Bridge between policy and settings classes
    /// </summary>
    class PoliciesHook
    {
    }
}
