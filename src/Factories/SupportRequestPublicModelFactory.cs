namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the support request model factory of the public store
    /// </summary>
    public class SupportRequestPublicModelFactory
    {
        #region Ctor

        public SupportRequestPublicModelFactory()
        {
        }

        #endregion
    }
}
