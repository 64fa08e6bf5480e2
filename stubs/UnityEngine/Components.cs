// Stand-in for Unity's built-in components: plain holders of the state the game sets (no renderer, sound or physics solver).
namespace UnityEngine
{
	public class Renderer : Component { public bool enabled = true; }
	public class MeshRenderer : Renderer { }
	public class Collider : Component { public bool enabled = true; public bool isTrigger; }
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class Rigidbody : Component { }
	public class AudioSource : Behaviour { }
	public class Animation : Behaviour { }
	public class Camera : Behaviour { }
	public class Light : Behaviour { }
	public class GUITexture : Behaviour { }
	public class ParticleEmitter : Component { }
	public class ParticleSystem : Component { }
}
