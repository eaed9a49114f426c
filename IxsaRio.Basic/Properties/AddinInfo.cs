using Mono.Addins;

// The add-in root: it declares the extension points IJSBridgeService and IoCModule.
[assembly: AddinRoot("IxsaRio.Basic", "1.0")]
