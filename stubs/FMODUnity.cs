// Stand-in for the FMOD sound device, silent.
namespace FMODUnity;

public class StudioEventEmitter : UnityEngine.MonoBehaviour { public void Play() { } }
