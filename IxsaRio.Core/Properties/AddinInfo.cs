using Mono.Addins;

[assembly: Addin("IxsaRio.Core", "1.0")]
[assembly: AddinDependency("IxsaRio.Basic", "1.0")]
