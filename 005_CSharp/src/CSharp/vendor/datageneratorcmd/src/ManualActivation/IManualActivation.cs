/*
 * Exposes one flag that says whether manual activation is available.
 */
namespace ManualActivation {
    internal interface IManualActivation {
        bool CanActivateManually {
            get;
        }
    }
}
