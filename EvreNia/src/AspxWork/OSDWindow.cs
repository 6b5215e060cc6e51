namespace AspxWork.OSDWindow {
    public class OSDWindow : EvreNia.OSD.OSDWindow {
    }
}
