// Joins FastPass.Resource (used by MainActivity) to the app's generated FastPass.Droid.Resource: nested classes are inherited.
namespace FastPass { public class Resource : FastPass.Droid.Resource { } }
