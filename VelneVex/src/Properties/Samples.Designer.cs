namespace VelneVex.Properties {
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Samples {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Samples() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VelneVex.Properties.Samples", typeof(Samples).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour tous
        ///   les accès aux ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap _classification {
            get {
                object obj = ResourceManager.GetObject("_classification", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _docpdf {
            get {
                object obj = ResourceManager.GetObject("_docpdf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _flageu {
            get {
                object obj = ResourceManager.GetObject("_flageu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _flagus {
            get {
                object obj = ResourceManager.GetObject("_flagus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _video {
            get {
                object obj = ResourceManager.GetObject("_video", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _map {
            get {
                object obj = ResourceManager.GetObject("_map", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _normalizedvideo {
            get {
                object obj = ResourceManager.GetObject("_normalizedvideo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _pad2key {
            get {
                object obj = ResourceManager.GetObject("_pad2key", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _tips {
            get {
                object obj = ResourceManager.GetObject("_tips", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap acmedevcolor {
            get {
                object obj = ResourceManager.GetObject("acmedevcolor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap acmedevmono {
            get {
                object obj = ResourceManager.GetObject("acmedevmono", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap acmepubcolor {
            get {
                object obj = ResourceManager.GetObject("acmepubcolor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap acmepubmono {
            get {
                object obj = ResourceManager.GetObject("acmepubmono", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehbox2Dback {
            get {
                object obj = ResourceManager.GetObject("arcadehbox2Dback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehbox2Dfront {
            get {
                object obj = ResourceManager.GetObject("arcadehbox2Dfront", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehbox2Dside {
            get {
                object obj = ResourceManager.GetObject("arcadehbox2Dside", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehbox3D {
            get {
                object obj = ResourceManager.GetObject("arcadehbox3D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehboxtexture {
            get {
                object obj = ResourceManager.GetObject("arcadehboxtexture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehfanart {
            get {
                object obj = ResourceManager.GetObject("arcadehfanart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehmarquee {
            get {
                object obj = ResourceManager.GetObject("arcadehmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehmixrbv1 {
            get {
                object obj = ResourceManager.GetObject("arcadehmixrbv1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehmixrbv2 {
            get {
                object obj = ResourceManager.GetObject("arcadehmixrbv2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehscreenmarquee {
            get {
                object obj = ResourceManager.GetObject("arcadehscreenmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehscreenmarqueesmall {
            get {
                object obj = ResourceManager.GetObject("arcadehscreenmarqueesmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehss {
            get {
                object obj = ResourceManager.GetObject("arcadehss", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehsstitle {
            get {
                object obj = ResourceManager.GetObject("arcadehsstitle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehsteamgrid {
            get {
                object obj = ResourceManager.GetObject("arcadehsteamgrid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehwheel {
            get {
                object obj = ResourceManager.GetObject("arcadehwheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehwheelcarbon {
            get {
                object obj = ResourceManager.GetObject("arcadehwheelcarbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadehwheelsteel {
            get {
                object obj = ResourceManager.GetObject("arcadehwheelsteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevbox2Dback {
            get {
                object obj = ResourceManager.GetObject("arcadevbox2Dback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevbox2Dfront {
            get {
                object obj = ResourceManager.GetObject("arcadevbox2Dfront", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevbox2Dside {
            get {
                object obj = ResourceManager.GetObject("arcadevbox2Dside", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevbox3D {
            get {
                object obj = ResourceManager.GetObject("arcadevbox3D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevboxtexture {
            get {
                object obj = ResourceManager.GetObject("arcadevboxtexture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevfanart {
            get {
                object obj = ResourceManager.GetObject("arcadevfanart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevmarquee {
            get {
                object obj = ResourceManager.GetObject("arcadevmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevmixrbv1 {
            get {
                object obj = ResourceManager.GetObject("arcadevmixrbv1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevmixrbv2 {
            get {
                object obj = ResourceManager.GetObject("arcadevmixrbv2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevscreenmarquee {
            get {
                object obj = ResourceManager.GetObject("arcadevscreenmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevscreenmarqueesmall {
            get {
                object obj = ResourceManager.GetObject("arcadevscreenmarqueesmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevss {
            get {
                object obj = ResourceManager.GetObject("arcadevss", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevsstitle {
            get {
                object obj = ResourceManager.GetObject("arcadevsstitle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevsteamgrid {
            get {
                object obj = ResourceManager.GetObject("arcadevsteamgrid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevwheel {
            get {
                object obj = ResourceManager.GetObject("arcadevwheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevwheelcarbon {
            get {
                object obj = ResourceManager.GetObject("arcadevwheelcarbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arcadevwheelsteel {
            get {
                object obj = ResourceManager.GetObject("arcadevwheelsteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcbox2Dback {
            get {
                object obj = ResourceManager.GetObject("dcbox2Dback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcbox2Dfront {
            get {
                object obj = ResourceManager.GetObject("dcbox2Dfront", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcbox2Dside {
            get {
                object obj = ResourceManager.GetObject("dcbox2Dside", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcbox3D {
            get {
                object obj = ResourceManager.GetObject("dcbox3D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcboxtexture {
            get {
                object obj = ResourceManager.GetObject("dcboxtexture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcfanart {
            get {
                object obj = ResourceManager.GetObject("dcfanart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcmixrbv1 {
            get {
                object obj = ResourceManager.GetObject("dcmixrbv1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcmixrbv2 {
            get {
                object obj = ResourceManager.GetObject("dcmixrbv2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcscreenmarquee {
            get {
                object obj = ResourceManager.GetObject("dcscreenmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcscreenmarqueesmall {
            get {
                object obj = ResourceManager.GetObject("dcscreenmarqueesmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcss {
            get {
                object obj = ResourceManager.GetObject("dcss", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsstitle {
            get {
                object obj = ResourceManager.GetObject("dcsstitle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsteamgrid {
            get {
                object obj = ResourceManager.GetObject("dcsteamgrid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsupport2D {
            get {
                object obj = ResourceManager.GetObject("dcsupport2D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsupporttexture {
            get {
                object obj = ResourceManager.GetObject("dcsupporttexture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystembezel169 {
            get {
                object obj = ResourceManager.GetObject("dcsystembezel169", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystemcontroller {
            get {
                object obj = ResourceManager.GetObject("dcsystemcontroller", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystemicon {
            get {
                object obj = ResourceManager.GetObject("dcsystemicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystemlogomonochrome {
            get {
                object obj = ResourceManager.GetObject("dcsystemlogomonochrome", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystemminicon {
            get {
                object obj = ResourceManager.GetObject("dcsystemminicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystemphoto {
            get {
                object obj = ResourceManager.GetObject("dcsystemphoto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystempicture {
            get {
                object obj = ResourceManager.GetObject("dcsystempicture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystemscreenmarquee {
            get {
                object obj = ResourceManager.GetObject("dcsystemscreenmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystemwallpaper {
            get {
                object obj = ResourceManager.GetObject("dcsystemwallpaper", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystemwheel {
            get {
                object obj = ResourceManager.GetObject("dcsystemwheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystemwheelcarbon {
            get {
                object obj = ResourceManager.GetObject("dcsystemwheelcarbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcsystemwheelsteel {
            get {
                object obj = ResourceManager.GetObject("dcsystemwheelsteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcwheel {
            get {
                object obj = ResourceManager.GetObject("dcwheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcwheelcarbon {
            get {
                object obj = ResourceManager.GetObject("dcwheelcarbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dcwheelsteel {
            get {
                object obj = ResourceManager.GetObject("dcwheelsteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbbox2Dback {
            get {
                object obj = ResourceManager.GetObject("gbbox2Dback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbbox2Dfront {
            get {
                object obj = ResourceManager.GetObject("gbbox2Dfront", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbbox2Dside {
            get {
                object obj = ResourceManager.GetObject("gbbox2Dside", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbbox3D {
            get {
                object obj = ResourceManager.GetObject("gbbox3D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbboxtexture {
            get {
                object obj = ResourceManager.GetObject("gbboxtexture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbfanart {
            get {
                object obj = ResourceManager.GetObject("gbfanart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbmixrbv1 {
            get {
                object obj = ResourceManager.GetObject("gbmixrbv1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbmixrbv2 {
            get {
                object obj = ResourceManager.GetObject("gbmixrbv2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbscreenmarquee {
            get {
                object obj = ResourceManager.GetObject("gbscreenmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbscreenmarqueesmall {
            get {
                object obj = ResourceManager.GetObject("gbscreenmarqueesmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbss {
            get {
                object obj = ResourceManager.GetObject("gbss", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsstitle {
            get {
                object obj = ResourceManager.GetObject("gbsstitle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsteamgrid {
            get {
                object obj = ResourceManager.GetObject("gbsteamgrid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsupport2D {
            get {
                object obj = ResourceManager.GetObject("gbsupport2D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsupporttexture {
            get {
                object obj = ResourceManager.GetObject("gbsupporttexture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystembezel169 {
            get {
                object obj = ResourceManager.GetObject("gbsystembezel169", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystembezel43 {
            get {
                object obj = ResourceManager.GetObject("gbsystembezel43", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystemcontroller {
            get {
                object obj = ResourceManager.GetObject("gbsystemcontroller", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystemicon {
            get {
                object obj = ResourceManager.GetObject("gbsystemicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystemlogomonochrome {
            get {
                object obj = ResourceManager.GetObject("gbsystemlogomonochrome", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystemminicon {
            get {
                object obj = ResourceManager.GetObject("gbsystemminicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystemphoto {
            get {
                object obj = ResourceManager.GetObject("gbsystemphoto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystempicture {
            get {
                object obj = ResourceManager.GetObject("gbsystempicture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystemscreenmarquee {
            get {
                object obj = ResourceManager.GetObject("gbsystemscreenmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystemwallpaper {
            get {
                object obj = ResourceManager.GetObject("gbsystemwallpaper", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystemwheel {
            get {
                object obj = ResourceManager.GetObject("gbsystemwheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystemwheelcarbon {
            get {
                object obj = ResourceManager.GetObject("gbsystemwheelcarbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbsystemwheelsteel {
            get {
                object obj = ResourceManager.GetObject("gbsystemwheelsteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbwheel {
            get {
                object obj = ResourceManager.GetObject("gbwheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbwheelcarbon {
            get {
                object obj = ResourceManager.GetObject("gbwheelcarbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gbwheelsteel {
            get {
                object obj = ResourceManager.GetObject("gbwheelsteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mamesystembezel169 {
            get {
                object obj = ResourceManager.GetObject("mamesystembezel169", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mamesystemicon {
            get {
                object obj = ResourceManager.GetObject("mamesystemicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mamesystemlogomonochrome {
            get {
                object obj = ResourceManager.GetObject("mamesystemlogomonochrome", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mamesystemminicon {
            get {
                object obj = ResourceManager.GetObject("mamesystemminicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mamesystemphoto {
            get {
                object obj = ResourceManager.GetObject("mamesystemphoto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mamesystemscreenmarquee {
            get {
                object obj = ResourceManager.GetObject("mamesystemscreenmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mamesystemwallpaper {
            get {
                object obj = ResourceManager.GetObject("mamesystemwallpaper", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mamesystemwheel {
            get {
                object obj = ResourceManager.GetObject("mamesystemwheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mamesystemwheelcarbon {
            get {
                object obj = ResourceManager.GetObject("mamesystemwheelcarbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mamesystemwheelsteel {
            get {
                object obj = ResourceManager.GetObject("mamesystemwheelsteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivebox2Dback {
            get {
                object obj = ResourceManager.GetObject("megadrivebox2Dback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivebox2Dfront {
            get {
                object obj = ResourceManager.GetObject("megadrivebox2Dfront", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivebox2Dside {
            get {
                object obj = ResourceManager.GetObject("megadrivebox2Dside", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivebox3D {
            get {
                object obj = ResourceManager.GetObject("megadrivebox3D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadriveboxtexture {
            get {
                object obj = ResourceManager.GetObject("megadriveboxtexture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivefanart {
            get {
                object obj = ResourceManager.GetObject("megadrivefanart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivemixrbv1 {
            get {
                object obj = ResourceManager.GetObject("megadrivemixrbv1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivemixrbv2 {
            get {
                object obj = ResourceManager.GetObject("megadrivemixrbv2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivescreenmarquee {
            get {
                object obj = ResourceManager.GetObject("megadrivescreenmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivescreenmarqueesmall {
            get {
                object obj = ResourceManager.GetObject("megadrivescreenmarqueesmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivess {
            get {
                object obj = ResourceManager.GetObject("megadrivess", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesstitle {
            get {
                object obj = ResourceManager.GetObject("megadrivesstitle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesteamgrid {
            get {
                object obj = ResourceManager.GetObject("megadrivesteamgrid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesupport2D {
            get {
                object obj = ResourceManager.GetObject("megadrivesupport2D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesupporttexture {
            get {
                object obj = ResourceManager.GetObject("megadrivesupporttexture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystembezel169 {
            get {
                object obj = ResourceManager.GetObject("megadrivesystembezel169", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystembezel43 {
            get {
                object obj = ResourceManager.GetObject("megadrivesystembezel43", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystemcontrollerphoto {
            get {
                object obj = ResourceManager.GetObject("megadrivesystemcontrollerphoto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystemicon {
            get {
                object obj = ResourceManager.GetObject("megadrivesystemicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystemlogomonochrome {
            get {
                object obj = ResourceManager.GetObject("megadrivesystemlogomonochrome", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystemminicon {
            get {
                object obj = ResourceManager.GetObject("megadrivesystemminicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystemphoto {
            get {
                object obj = ResourceManager.GetObject("megadrivesystemphoto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystemscreenmarquee {
            get {
                object obj = ResourceManager.GetObject("megadrivesystemscreenmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystemwallpaper {
            get {
                object obj = ResourceManager.GetObject("megadrivesystemwallpaper", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystemwheel {
            get {
                object obj = ResourceManager.GetObject("megadrivesystemwheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystemwheelcarbon {
            get {
                object obj = ResourceManager.GetObject("megadrivesystemwheelcarbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivesystemwheelsteel {
            get {
                object obj = ResourceManager.GetObject("megadrivesystemwheelsteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivewheel {
            get {
                object obj = ResourceManager.GetObject("megadrivewheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivewheelcarbon {
            get {
                object obj = ResourceManager.GetObject("megadrivewheelcarbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap megadrivewheelsteel {
            get {
                object obj = ResourceManager.GetObject("megadrivewheelsteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pictoliste1 {
            get {
                object obj = ResourceManager.GetObject("pictoliste1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pictoliste2 {
            get {
                object obj = ResourceManager.GetObject("pictoliste2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pictoliste3 {
            get {
                object obj = ResourceManager.GetObject("pictoliste3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pictomonochromelogo1 {
            get {
                object obj = ResourceManager.GetObject("pictomonochromelogo1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pictomonochromelogo2 {
            get {
                object obj = ResourceManager.GetObject("pictomonochromelogo2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pictomonochromelogo3 {
            get {
                object obj = ResourceManager.GetObject("pictomonochromelogo3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snesbox2Dback {
            get {
                object obj = ResourceManager.GetObject("snesbox2Dback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snesbox2Dfront {
            get {
                object obj = ResourceManager.GetObject("snesbox2Dfront", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snesbox2Dside {
            get {
                object obj = ResourceManager.GetObject("snesbox2Dside", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snesbox3D {
            get {
                object obj = ResourceManager.GetObject("snesbox3D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snesboxtexture {
            get {
                object obj = ResourceManager.GetObject("snesboxtexture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snesfanart {
            get {
                object obj = ResourceManager.GetObject("snesfanart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snesmixrbv1 {
            get {
                object obj = ResourceManager.GetObject("snesmixrbv1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snesmixrbv2 {
            get {
                object obj = ResourceManager.GetObject("snesmixrbv2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snesscreenmarquee {
            get {
                object obj = ResourceManager.GetObject("snesscreenmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snesscreenmarqueesmall {
            get {
                object obj = ResourceManager.GetObject("snesscreenmarqueesmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snesss {
            get {
                object obj = ResourceManager.GetObject("snesss", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessstitle {
            get {
                object obj = ResourceManager.GetObject("snessstitle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessteamgrid {
            get {
                object obj = ResourceManager.GetObject("snessteamgrid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessupport2D {
            get {
                object obj = ResourceManager.GetObject("snessupport2D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessupporttexture {
            get {
                object obj = ResourceManager.GetObject("snessupporttexture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystembezel169 {
            get {
                object obj = ResourceManager.GetObject("snessystembezel169", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystembezel43 {
            get {
                object obj = ResourceManager.GetObject("snessystembezel43", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystemcontroller {
            get {
                object obj = ResourceManager.GetObject("snessystemcontroller", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystemicon {
            get {
                object obj = ResourceManager.GetObject("snessystemicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystemlogomonochrome {
            get {
                object obj = ResourceManager.GetObject("snessystemlogomonochrome", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystemminicon {
            get {
                object obj = ResourceManager.GetObject("snessystemminicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystemphoto {
            get {
                object obj = ResourceManager.GetObject("snessystemphoto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystempicture {
            get {
                object obj = ResourceManager.GetObject("snessystempicture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystemscreenmarquee {
            get {
                object obj = ResourceManager.GetObject("snessystemscreenmarquee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystemwallpaper {
            get {
                object obj = ResourceManager.GetObject("snessystemwallpaper", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystemwheel {
            get {
                object obj = ResourceManager.GetObject("snessystemwheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystemwheelcarbon {
            get {
                object obj = ResourceManager.GetObject("snessystemwheelcarbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap snessystemwheelsteel {
            get {
                object obj = ResourceManager.GetObject("snessystemwheelsteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sneswheel {
            get {
                object obj = ResourceManager.GetObject("sneswheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sneswheelcarbon {
            get {
                object obj = ResourceManager.GetObject("sneswheelcarbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sneswheelsteel {
            get {
                object obj = ResourceManager.GetObject("sneswheelsteel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
