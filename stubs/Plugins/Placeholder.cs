namespace Photon { public class MonoBehaviour {} }
namespace JsonFx.Json { public class JsonReader {} }
namespace ManagedSteam { public class Steam {} }
namespace ManagedSteam.SteamTypes { public class X {} }
namespace ManagedSteam.Exceptions { public class X {} }
namespace ManagedSteam.CallbackStructures { public class X {} }
