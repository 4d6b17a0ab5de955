// MainActivity reads resources as FastPass.Resource: it is FastPass.Droid.Resource, whose nested classes it inherits.
namespace FastPass { public class Resource : FastPass.Droid.Resource { } }
