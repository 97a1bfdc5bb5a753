// Stand-in for the Standard Assets script MouseLook: there is no mouse here, so it only has the
// enabled flag that HUD turns off.
public class MouseLook : UnityEngine.MonoBehaviour {
}
