/*
 * Lists where a license can come from: built into the program, an external assembly or the hard
 * disk.
 */
namespace LicenseSources {
    
    
    /// <summary>
    /// The values 0 to 2 are explicit, so stored or compared numbers stay the same if members are
    /// reordered.
    /// </summary>
    internal enum LicenseSource {
        [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        Inbuilt = 0,
        [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        ExternalAssembly = 1,
        [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        HDD = 2
    }
}
