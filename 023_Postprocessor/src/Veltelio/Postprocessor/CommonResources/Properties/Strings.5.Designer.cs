namespace Veltelio.Postprocessor.CommonResources.Properties {
    public partial class Strings {
        
        public static string m0059short {
            get {
                return ResourceManager.GetString("m0059short", resourceCulture);
            }
        }
        
        public static string m0096short {
            get {
                return ResourceManager.GetString("m0096short", resourceCulture);
            }
        }
        
        public static string m0106short {
            get {
                return ResourceManager.GetString("m0106short", resourceCulture);
            }
        }
        
        public static string m0107short {
            get {
                return ResourceManager.GetString("m0107short", resourceCulture);
            }
        }
        
        public static string m0110short {
            get {
                return ResourceManager.GetString("m0110short", resourceCulture);
            }
        }
        
        public static string m0125short {
            get {
                return ResourceManager.GetString("m0125short", resourceCulture);
            }
        }
        
        public static string m0136short {
            get {
                return ResourceManager.GetString("m0136short", resourceCulture);
            }
        }
        
        public static string m0248short {
            get {
                return ResourceManager.GetString("m0248short", resourceCulture);
            }
        }
        
        public static string m0251short {
            get {
                return ResourceManager.GetString("m0251short", resourceCulture);
            }
        }
        
        public static string m0252short {
            get {
                return ResourceManager.GetString("m0252short", resourceCulture);
            }
        }
        
        public static string m0254short {
            get {
                return ResourceManager.GetString("m0254short", resourceCulture);
            }
        }
        
        public static string m0256short {
            get {
                return ResourceManager.GetString("m0256short", resourceCulture);
            }
        }
        
        public static string m0257short {
            get {
                return ResourceManager.GetString("m0257short", resourceCulture);
            }
        }
        
        public static string m0263short {
            get {
                return ResourceManager.GetString("m0263short", resourceCulture);
            }
        }
        
        public static string m0264short {
            get {
                return ResourceManager.GetString("m0264short", resourceCulture);
            }
        }
        
        public static string m0265short {
            get {
                return ResourceManager.GetString("m0265short", resourceCulture);
            }
        }
        
        public static string m0266short {
            get {
                return ResourceManager.GetString("m0266short", resourceCulture);
            }
        }
        
        public static string m0273short {
            get {
                return ResourceManager.GetString("m0273short", resourceCulture);
            }
        }
        
        public static string m0275short {
            get {
                return ResourceManager.GetString("m0275short", resourceCulture);
            }
        }
        
        public static string m0277short {
            get {
                return ResourceManager.GetString("m0277short", resourceCulture);
            }
        }
        
        public static string m0278short {
            get {
                return ResourceManager.GetString("m0278short", resourceCulture);
            }
        }
        
        public static string m0424short {
            get {
                return ResourceManager.GetString("m0424short", resourceCulture);
            }
        }
        
        public static string m0641short {
            get {
                return ResourceManager.GetString("m0641short", resourceCulture);
            }
        }
        
        public static string m0642short {
            get {
                return ResourceManager.GetString("m0642short", resourceCulture);
            }
        }
        
        public static string m0643short {
            get {
                return ResourceManager.GetString("m0643short", resourceCulture);
            }
        }
        
        public static string m0644short {
            get {
                return ResourceManager.GetString("m0644short", resourceCulture);
            }
        }
        
        public static string m0645short {
            get {
                return ResourceManager.GetString("m0645short", resourceCulture);
            }
        }
        
        public static string m0646short {
            get {
                return ResourceManager.GetString("m0646short", resourceCulture);
            }
        }
        
        public static string m0647short {
            get {
                return ResourceManager.GetString("m0647short", resourceCulture);
            }
        }
        
        public static string m0648short {
            get {
                return ResourceManager.GetString("m0648short", resourceCulture);
            }
        }
        
        public static string m0649short {
            get {
                return ResourceManager.GetString("m0649short", resourceCulture);
            }
        }
        
        public static string m0650short {
            get {
                return ResourceManager.GetString("m0650short", resourceCulture);
            }
        }
        
        public static string m0651short {
            get {
                return ResourceManager.GetString("m0651short", resourceCulture);
            }
        }
        
        public static string m0652short {
            get {
                return ResourceManager.GetString("m0652short", resourceCulture);
            }
        }
        
        public static string m0653short {
            get {
                return ResourceManager.GetString("m0653short", resourceCulture);
            }
        }
        
        public static string m0654short {
            get {
                return ResourceManager.GetString("m0654short", resourceCulture);
            }
        }
        
        public static string m0655short {
            get {
                return ResourceManager.GetString("m0655short", resourceCulture);
            }
        }
        
        public static string m0656short {
            get {
                return ResourceManager.GetString("m0656short", resourceCulture);
            }
        }
        
        public static string m0657short {
            get {
                return ResourceManager.GetString("m0657short", resourceCulture);
            }
        }
        
        public static string m0658short {
            get {
                return ResourceManager.GetString("m0658short", resourceCulture);
            }
        }
        
        public static string m0659short {
            get {
                return ResourceManager.GetString("m0659short", resourceCulture);
            }
        }
        
        public static string m0810short {
            get {
                return ResourceManager.GetString("m0810short", resourceCulture);
            }
        }
        
        public static string m0811short {
            get {
                return ResourceManager.GetString("m0811short", resourceCulture);
            }
        }
        
        public static string m0813short {
            get {
                return ResourceManager.GetString("m0813short", resourceCulture);
            }
        }
        
        public static string m0815short {
            get {
                return ResourceManager.GetString("m0815short", resourceCulture);
            }
        }
        
        public static string m0818short {
            get {
                return ResourceManager.GetString("m0818short", resourceCulture);
            }
        }
        
        public static string m0819short {
            get {
                return ResourceManager.GetString("m0819short", resourceCulture);
            }
        }
        
        public static string m0820short {
            get {
                return ResourceManager.GetString("m0820short", resourceCulture);
            }
        }
        
        public static string m0821short {
            get {
                return ResourceManager.GetString("m0821short", resourceCulture);
            }
        }
        
        public static string m0830short {
            get {
                return ResourceManager.GetString("m0830short", resourceCulture);
            }
        }
        
        public static string m0831short {
            get {
                return ResourceManager.GetString("m0831short", resourceCulture);
            }
        }
        
        public static string m0832short {
            get {
                return ResourceManager.GetString("m0832short", resourceCulture);
            }
        }
        
        public static string m0834short {
            get {
                return ResourceManager.GetString("m0834short", resourceCulture);
            }
        }
        
        public static string m0836short {
            get {
                return ResourceManager.GetString("m0836short", resourceCulture);
            }
        }
        
        public static string s71123030 {
            get {
                return ResourceManager.GetString("s71123030", resourceCulture);
            }
        }
        
        public static string s71133000 {
            get {
                return ResourceManager.GetString("s71133000", resourceCulture);
            }
        }
        
        public static string s71133007 {
            get {
                return ResourceManager.GetString("s71133007", resourceCulture);
            }
        }
        
        public static string s71133008 {
            get {
                return ResourceManager.GetString("s71133008", resourceCulture);
            }
        }
        
        public static string s71133010 {
            get {
                return ResourceManager.GetString("s71133010", resourceCulture);
            }
        }
        
        public static string s71133012 {
            get {
                return ResourceManager.GetString("s71133012", resourceCulture);
            }
        }
        
        public static string s71133013 {
            get {
                return ResourceManager.GetString("s71133013", resourceCulture);
            }
        }
        
        public static string s71133014 {
            get {
                return ResourceManager.GetString("s71133014", resourceCulture);
            }
        }
        
        public static string s71133015 {
            get {
                return ResourceManager.GetString("s71133015", resourceCulture);
            }
        }
        
        public static string s71133023 {
            get {
                return ResourceManager.GetString("s71133023", resourceCulture);
            }
        }
        
        public static string s71133024 {
            get {
                return ResourceManager.GetString("s71133024", resourceCulture);
            }
        }
        
        public static string s71133025 {
            get {
                return ResourceManager.GetString("s71133025", resourceCulture);
            }
        }
        
        public static string s71133026 {
            get {
                return ResourceManager.GetString("s71133026", resourceCulture);
            }
        }
        
        public static string s71133027 {
            get {
                return ResourceManager.GetString("s71133027", resourceCulture);
            }
        }
        
        public static string s71133028 {
            get {
                return ResourceManager.GetString("s71133028", resourceCulture);
            }
        }
        
        public static string s71133029 {
            get {
                return ResourceManager.GetString("s71133029", resourceCulture);
            }
        }
        
        public static string s71133030 {
            get {
                return ResourceManager.GetString("s71133030", resourceCulture);
            }
        }
        
        public static string s71133031 {
            get {
                return ResourceManager.GetString("s71133031", resourceCulture);
            }
        }
        
        public static string s71133032 {
            get {
                return ResourceManager.GetString("s71133032", resourceCulture);
            }
        }
        
        public static string s71133033 {
            get {
                return ResourceManager.GetString("s71133033", resourceCulture);
            }
        }
        
        public static string s71133035 {
            get {
                return ResourceManager.GetString("s71133035", resourceCulture);
            }
        }
        
        public static string s71133038 {
            get {
                return ResourceManager.GetString("s71133038", resourceCulture);
            }
        }
        
        public static string s71133039 {
            get {
                return ResourceManager.GetString("s71133039", resourceCulture);
            }
        }
        
        public static string s71133043 {
            get {
                return ResourceManager.GetString("s71133043", resourceCulture);
            }
        }
        
        public static string s71133046 {
            get {
                return ResourceManager.GetString("s71133046", resourceCulture);
            }
        }
        
        public static string s71133049 {
            get {
                return ResourceManager.GetString("s71133049", resourceCulture);
            }
        }
        
        public static string s71133052 {
            get {
                return ResourceManager.GetString("s71133052", resourceCulture);
            }
        }
        
        public static string s71133053 {
            get {
                return ResourceManager.GetString("s71133053", resourceCulture);
            }
        }
        
        public static string s71133054 {
            get {
                return ResourceManager.GetString("s71133054", resourceCulture);
            }
        }
        
        public static string s71133055 {
            get {
                return ResourceManager.GetString("s71133055", resourceCulture);
            }
        }
        
        public static string s71133056 {
            get {
                return ResourceManager.GetString("s71133056", resourceCulture);
            }
        }
        
        public static string s71133057 {
            get {
                return ResourceManager.GetString("s71133057", resourceCulture);
            }
        }
        
        public static string s71133058 {
            get {
                return ResourceManager.GetString("s71133058", resourceCulture);
            }
        }
        
        public static string s71133059 {
            get {
                return ResourceManager.GetString("s71133059", resourceCulture);
            }
        }
        
        public static string s71133060 {
            get {
                return ResourceManager.GetString("s71133060", resourceCulture);
            }
        }
        
        public static string s71133061 {
            get {
                return ResourceManager.GetString("s71133061", resourceCulture);
            }
        }
        
        public static string s71133062 {
            get {
                return ResourceManager.GetString("s71133062", resourceCulture);
            }
        }
        
        public static string s71133063 {
            get {
                return ResourceManager.GetString("s71133063", resourceCulture);
            }
        }
        
        public static string s71133064 {
            get {
                return ResourceManager.GetString("s71133064", resourceCulture);
            }
        }
        
        public static string s71133065 {
            get {
                return ResourceManager.GetString("s71133065", resourceCulture);
            }
        }
        
        public static string s71133066 {
            get {
                return ResourceManager.GetString("s71133066", resourceCulture);
            }
        }
        
        public static string s71133068 {
            get {
                return ResourceManager.GetString("s71133068", resourceCulture);
            }
        }
        
        public static string s71133070 {
            get {
                return ResourceManager.GetString("s71133070", resourceCulture);
            }
        }
        
        public static string s71133071 {
            get {
                return ResourceManager.GetString("s71133071", resourceCulture);
            }
        }
        
        public static string s71133073 {
            get {
                return ResourceManager.GetString("s71133073", resourceCulture);
            }
        }
        
        public static string s71133074 {
            get {
                return ResourceManager.GetString("s71133074", resourceCulture);
            }
        }
        
        public static string s71133075 {
            get {
                return ResourceManager.GetString("s71133075", resourceCulture);
            }
        }
        
        public static string s71133076 {
            get {
                return ResourceManager.GetString("s71133076", resourceCulture);
            }
        }
        
        public static string s71133077 {
            get {
                return ResourceManager.GetString("s71133077", resourceCulture);
            }
        }
        
        public static string s71133078 {
            get {
                return ResourceManager.GetString("s71133078", resourceCulture);
            }
        }
        
        public static string s71133079 {
            get {
                return ResourceManager.GetString("s71133079", resourceCulture);
            }
        }
        
        public static string s71133080 {
            get {
                return ResourceManager.GetString("s71133080", resourceCulture);
            }
        }
        
        public static string s71133084 {
            get {
                return ResourceManager.GetString("s71133084", resourceCulture);
            }
        }
        
        public static string s71133085 {
            get {
                return ResourceManager.GetString("s71133085", resourceCulture);
            }
        }
        
        public static string s71133087 {
            get {
                return ResourceManager.GetString("s71133087", resourceCulture);
            }
        }
        
        public static string s71133088 {
            get {
                return ResourceManager.GetString("s71133088", resourceCulture);
            }
        }
        
        public static string s71133089 {
            get {
                return ResourceManager.GetString("s71133089", resourceCulture);
            }
        }
        
        public static string s71133090 {
            get {
                return ResourceManager.GetString("s71133090", resourceCulture);
            }
        }
        
        public static string s71133091 {
            get {
                return ResourceManager.GetString("s71133091", resourceCulture);
            }
        }
        
        public static string s71133093 {
            get {
                return ResourceManager.GetString("s71133093", resourceCulture);
            }
        }
        
        public static string s71133094 {
            get {
                return ResourceManager.GetString("s71133094", resourceCulture);
            }
        }
        
        public static string s71133097 {
            get {
                return ResourceManager.GetString("s71133097", resourceCulture);
            }
        }
        
        public static string s71133098 {
            get {
                return ResourceManager.GetString("s71133098", resourceCulture);
            }
        }
        
        public static string s71133100 {
            get {
                return ResourceManager.GetString("s71133100", resourceCulture);
            }
        }
        
        public static string s71133102 {
            get {
                return ResourceManager.GetString("s71133102", resourceCulture);
            }
        }
        
        public static string s71133103 {
            get {
                return ResourceManager.GetString("s71133103", resourceCulture);
            }
        }
        
        public static string s71133104 {
            get {
                return ResourceManager.GetString("s71133104", resourceCulture);
            }
        }
        
        public static string s71133105 {
            get {
                return ResourceManager.GetString("s71133105", resourceCulture);
            }
        }
        
        public static string s71133106 {
            get {
                return ResourceManager.GetString("s71133106", resourceCulture);
            }
        }
        
        public static string s71133107 {
            get {
                return ResourceManager.GetString("s71133107", resourceCulture);
            }
        }
        
        public static string s71133108 {
            get {
                return ResourceManager.GetString("s71133108", resourceCulture);
            }
        }
        
        public static string s71133109 {
            get {
                return ResourceManager.GetString("s71133109", resourceCulture);
            }
        }
        
        public static string s71133111 {
            get {
                return ResourceManager.GetString("s71133111", resourceCulture);
            }
        }
        
        public static string s71133112 {
            get {
                return ResourceManager.GetString("s71133112", resourceCulture);
            }
        }
        
        public static string s71133113 {
            get {
                return ResourceManager.GetString("s71133113", resourceCulture);
            }
        }
        
        public static string s71133114 {
            get {
                return ResourceManager.GetString("s71133114", resourceCulture);
            }
        }
        
        public static string s71133115 {
            get {
                return ResourceManager.GetString("s71133115", resourceCulture);
            }
        }
        
        public static string s71133117 {
            get {
                return ResourceManager.GetString("s71133117", resourceCulture);
            }
        }
        
        public static string s71133118 {
            get {
                return ResourceManager.GetString("s71133118", resourceCulture);
            }
        }
        
        public static string s71133134 {
            get {
                return ResourceManager.GetString("s71133134", resourceCulture);
            }
        }
        
        public static string s71133227 {
            get {
                return ResourceManager.GetString("s71133227", resourceCulture);
            }
        }
        
        public static string s71133228 {
            get {
                return ResourceManager.GetString("s71133228", resourceCulture);
            }
        }
        
        public static string s71133310 {
            get {
                return ResourceManager.GetString("s71133310", resourceCulture);
            }
        }
        
        public static string s71133313 {
            get {
                return ResourceManager.GetString("s71133313", resourceCulture);
            }
        }
        
        public static string s71133343 {
            get {
                return ResourceManager.GetString("s71133343", resourceCulture);
            }
        }
        
        public static string s71133370 {
            get {
                return ResourceManager.GetString("s71133370", resourceCulture);
            }
        }
        
        public static string s71133403 {
            get {
                return ResourceManager.GetString("s71133403", resourceCulture);
            }
        }
        
        public static string s71133445 {
            get {
                return ResourceManager.GetString("s71133445", resourceCulture);
            }
        }
        
        public static string s71133449 {
            get {
                return ResourceManager.GetString("s71133449", resourceCulture);
            }
        }
        
        public static string s71133453 {
            get {
                return ResourceManager.GetString("s71133453", resourceCulture);
            }
        }
        
        public static string s71133478 {
            get {
                return ResourceManager.GetString("s71133478", resourceCulture);
            }
        }
        
        public static string s71133486 {
            get {
                return ResourceManager.GetString("s71133486", resourceCulture);
            }
        }
        
        public static string s71133598 {
            get {
                return ResourceManager.GetString("s71133598", resourceCulture);
            }
        }
        
        public static string s71133600 {
            get {
                return ResourceManager.GetString("s71133600", resourceCulture);
            }
        }
        
        public static string sUser {
            get {
                return ResourceManager.GetString("sUser", resourceCulture);
            }
        }
    }
}
