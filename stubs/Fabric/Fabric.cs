// Plain stand-in of a crash-reporting service's SDK (Fabric.Runtime.Fabric): it only records that
// Initialize ran. Not the service.
namespace Fabric.Runtime
{
    public static class Fabric
    {
        public static int InitializeCount;
        public static void Initialize() => InitializeCount++;
    }
}
