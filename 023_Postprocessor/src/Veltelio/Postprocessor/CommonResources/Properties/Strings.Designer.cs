namespace Veltelio.Postprocessor.CommonResources.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        public static string s71133604 {
            get {
                return ResourceManager.GetString("s71133604", resourceCulture);
            }
        }
        
        public static string s71133605 {
            get {
                return ResourceManager.GetString("s71133605", resourceCulture);
            }
        }
        
        public static string s71133606 {
            get {
                return ResourceManager.GetString("s71133606", resourceCulture);
            }
        }
        
        public static string s71133607 {
            get {
                return ResourceManager.GetString("s71133607", resourceCulture);
            }
        }
        
        public static string s71133608 {
            get {
                return ResourceManager.GetString("s71133608", resourceCulture);
            }
        }
        
        public static string s71133609 {
            get {
                return ResourceManager.GetString("s71133609", resourceCulture);
            }
        }
        
        public static string s71133610 {
            get {
                return ResourceManager.GetString("s71133610", resourceCulture);
            }
        }
        
        public static string s71133612 {
            get {
                return ResourceManager.GetString("s71133612", resourceCulture);
            }
        }
        
        public static string s71133613 {
            get {
                return ResourceManager.GetString("s71133613", resourceCulture);
            }
        }
        
        public static string s71133614 {
            get {
                return ResourceManager.GetString("s71133614", resourceCulture);
            }
        }
        
        public static string s71133615 {
            get {
                return ResourceManager.GetString("s71133615", resourceCulture);
            }
        }
        
        public static string s71133616 {
            get {
                return ResourceManager.GetString("s71133616", resourceCulture);
            }
        }
        
        public static string s71133617 {
            get {
                return ResourceManager.GetString("s71133617", resourceCulture);
            }
        }
        
        public static string s71138000 {
            get {
                return ResourceManager.GetString("s71138000", resourceCulture);
            }
        }
        
        public static string s71138001 {
            get {
                return ResourceManager.GetString("s71138001", resourceCulture);
            }
        }
        
        public static string s71138002 {
            get {
                return ResourceManager.GetString("s71138002", resourceCulture);
            }
        }
        
        public static string s71138003 {
            get {
                return ResourceManager.GetString("s71138003", resourceCulture);
            }
        }
        
        public static string s71138004 {
            get {
                return ResourceManager.GetString("s71138004", resourceCulture);
            }
        }
        
        public static string s71139000 {
            get {
                return ResourceManager.GetString("s71139000", resourceCulture);
            }
        }
        
        public static string s71139001 {
            get {
                return ResourceManager.GetString("s71139001", resourceCulture);
            }
        }
        
        public static string s71139002 {
            get {
                return ResourceManager.GetString("s71139002", resourceCulture);
            }
        }
        
        public static string s71139003 {
            get {
                return ResourceManager.GetString("s71139003", resourceCulture);
            }
        }
        
        public static string s71139004 {
            get {
                return ResourceManager.GetString("s71139004", resourceCulture);
            }
        }
        
        public static string s71139005 {
            get {
                return ResourceManager.GetString("s71139005", resourceCulture);
            }
        }
        
        public static string s71139006 {
            get {
                return ResourceManager.GetString("s71139006", resourceCulture);
            }
        }
        
        public static string s71139007 {
            get {
                return ResourceManager.GetString("s71139007", resourceCulture);
            }
        }
        
        public static string s71139008 {
            get {
                return ResourceManager.GetString("s71139008", resourceCulture);
            }
        }
        
        public static string s71139009 {
            get {
                return ResourceManager.GetString("s71139009", resourceCulture);
            }
        }
        
        public static string s71139010 {
            get {
                return ResourceManager.GetString("s71139010", resourceCulture);
            }
        }
        
        public static string s71139011 {
            get {
                return ResourceManager.GetString("s71139011", resourceCulture);
            }
        }
        
        public static string s71139012 {
            get {
                return ResourceManager.GetString("s71139012", resourceCulture);
            }
        }
        
        public static string s71139013 {
            get {
                return ResourceManager.GetString("s71139013", resourceCulture);
            }
        }
        
        public static string s71139014 {
            get {
                return ResourceManager.GetString("s71139014", resourceCulture);
            }
        }
        
        public static string s71139015 {
            get {
                return ResourceManager.GetString("s71139015", resourceCulture);
            }
        }
        
        public static string s71145001 {
            get {
                return ResourceManager.GetString("s71145001", resourceCulture);
            }
        }
        
        public static string s71145010 {
            get {
                return ResourceManager.GetString("s71145010", resourceCulture);
            }
        }
        
        public static string s71145011 {
            get {
                return ResourceManager.GetString("s71145011", resourceCulture);
            }
        }
        
        public static string s71145012 {
            get {
                return ResourceManager.GetString("s71145012", resourceCulture);
            }
        }
        
        public static string s71145013 {
            get {
                return ResourceManager.GetString("s71145013", resourceCulture);
            }
        }
        
        public static string s71145014 {
            get {
                return ResourceManager.GetString("s71145014", resourceCulture);
            }
        }
        
        public static string s71145015 {
            get {
                return ResourceManager.GetString("s71145015", resourceCulture);
            }
        }
        
        public static string s71145016 {
            get {
                return ResourceManager.GetString("s71145016", resourceCulture);
            }
        }
        
        public static string s71145017 {
            get {
                return ResourceManager.GetString("s71145017", resourceCulture);
            }
        }
        
        public static string s71145018 {
            get {
                return ResourceManager.GetString("s71145018", resourceCulture);
            }
        }
        
        public static string s71145019 {
            get {
                return ResourceManager.GetString("s71145019", resourceCulture);
            }
        }
        
        public static string s71145020 {
            get {
                return ResourceManager.GetString("s71145020", resourceCulture);
            }
        }
        
        public static string s71145021 {
            get {
                return ResourceManager.GetString("s71145021", resourceCulture);
            }
        }
        
        public static string s71145022 {
            get {
                return ResourceManager.GetString("s71145022", resourceCulture);
            }
        }
        
        public static string s71145023 {
            get {
                return ResourceManager.GetString("s71145023", resourceCulture);
            }
        }
        
        public static string s71145024 {
            get {
                return ResourceManager.GetString("s71145024", resourceCulture);
            }
        }
        
        public static string s71145025 {
            get {
                return ResourceManager.GetString("s71145025", resourceCulture);
            }
        }
        
        public static string s71145026 {
            get {
                return ResourceManager.GetString("s71145026", resourceCulture);
            }
        }
        
        public static string s71145027 {
            get {
                return ResourceManager.GetString("s71145027", resourceCulture);
            }
        }
        
        public static string s71145028 {
            get {
                return ResourceManager.GetString("s71145028", resourceCulture);
            }
        }
        
        public static string s71145029 {
            get {
                return ResourceManager.GetString("s71145029", resourceCulture);
            }
        }
        
        public static string s71145030 {
            get {
                return ResourceManager.GetString("s71145030", resourceCulture);
            }
        }
        
        public static string s71145031 {
            get {
                return ResourceManager.GetString("s71145031", resourceCulture);
            }
        }
        
        public static string s71145032 {
            get {
                return ResourceManager.GetString("s71145032", resourceCulture);
            }
        }
        
        public static string s71145033 {
            get {
                return ResourceManager.GetString("s71145033", resourceCulture);
            }
        }
        
        public static string s71145034 {
            get {
                return ResourceManager.GetString("s71145034", resourceCulture);
            }
        }
        
        public static string s71145035 {
            get {
                return ResourceManager.GetString("s71145035", resourceCulture);
            }
        }
        
        public static string s71145036 {
            get {
                return ResourceManager.GetString("s71145036", resourceCulture);
            }
        }
        
        public static string s71145037 {
            get {
                return ResourceManager.GetString("s71145037", resourceCulture);
            }
        }
        
        public static string s71145038 {
            get {
                return ResourceManager.GetString("s71145038", resourceCulture);
            }
        }
        
        public static string s71146000 {
            get {
                return ResourceManager.GetString("s71146000", resourceCulture);
            }
        }
        
        public static string s71146001 {
            get {
                return ResourceManager.GetString("s71146001", resourceCulture);
            }
        }
        
        public static string s71146002 {
            get {
                return ResourceManager.GetString("s71146002", resourceCulture);
            }
        }
        
        public static string s71146003 {
            get {
                return ResourceManager.GetString("s71146003", resourceCulture);
            }
        }
        
        public static string s71146004 {
            get {
                return ResourceManager.GetString("s71146004", resourceCulture);
            }
        }
        
        public static string s71148000 {
            get {
                return ResourceManager.GetString("s71148000", resourceCulture);
            }
        }
        
        public static string s71148002 {
            get {
                return ResourceManager.GetString("s71148002", resourceCulture);
            }
        }
        
        public static string s71148003 {
            get {
                return ResourceManager.GetString("s71148003", resourceCulture);
            }
        }
        
        public static string s71167001 {
            get {
                return ResourceManager.GetString("s71167001", resourceCulture);
            }
        }
        
        public static string s71167002 {
            get {
                return ResourceManager.GetString("s71167002", resourceCulture);
            }
        }
        
        public static string s71167003 {
            get {
                return ResourceManager.GetString("s71167003", resourceCulture);
            }
        }
        
        public static string s71167004 {
            get {
                return ResourceManager.GetString("s71167004", resourceCulture);
            }
        }
        
        public static string s71167005 {
            get {
                return ResourceManager.GetString("s71167005", resourceCulture);
            }
        }
        
        public static string s71167006 {
            get {
                return ResourceManager.GetString("s71167006", resourceCulture);
            }
        }
        
        public static string s71167007 {
            get {
                return ResourceManager.GetString("s71167007", resourceCulture);
            }
        }
        
        public static string s71167008 {
            get {
                return ResourceManager.GetString("s71167008", resourceCulture);
            }
        }
        
        public static string s71167009 {
            get {
                return ResourceManager.GetString("s71167009", resourceCulture);
            }
        }
        
        public static string s71169001 {
            get {
                return ResourceManager.GetString("s71169001", resourceCulture);
            }
        }
        
        public static string s71170000 {
            get {
                return ResourceManager.GetString("s71170000", resourceCulture);
            }
        }
        
        public static string s71170001 {
            get {
                return ResourceManager.GetString("s71170001", resourceCulture);
            }
        }
        
        public static string s71170002 {
            get {
                return ResourceManager.GetString("s71170002", resourceCulture);
            }
        }
        
        public static string s71170003 {
            get {
                return ResourceManager.GetString("s71170003", resourceCulture);
            }
        }
        
        public static string s71174000 {
            get {
                return ResourceManager.GetString("s71174000", resourceCulture);
            }
        }
        
        public static string s71174001 {
            get {
                return ResourceManager.GetString("s71174001", resourceCulture);
            }
        }
        
        public static string s71174002 {
            get {
                return ResourceManager.GetString("s71174002", resourceCulture);
            }
        }
        
        public static string s71186001 {
            get {
                return ResourceManager.GetString("s71186001", resourceCulture);
            }
        }
        
        public static string s71186002 {
            get {
                return ResourceManager.GetString("s71186002", resourceCulture);
            }
        }
        
        public static string s71187001 {
            get {
                return ResourceManager.GetString("s71187001", resourceCulture);
            }
        }
        
        public static string s71187002 {
            get {
                return ResourceManager.GetString("s71187002", resourceCulture);
            }
        }
        
        public static string s71187003 {
            get {
                return ResourceManager.GetString("s71187003", resourceCulture);
            }
        }
        
        public static string s71187004 {
            get {
                return ResourceManager.GetString("s71187004", resourceCulture);
            }
        }
        
        public static string s71187005 {
            get {
                return ResourceManager.GetString("s71187005", resourceCulture);
            }
        }
        
        public static string s71193000 {
            get {
                return ResourceManager.GetString("s71193000", resourceCulture);
            }
        }
        
        public static string s71193001 {
            get {
                return ResourceManager.GetString("s71193001", resourceCulture);
            }
        }
        
        public static string s71215000 {
            get {
                return ResourceManager.GetString("s71215000", resourceCulture);
            }
        }
        
        public static string s71215001 {
            get {
                return ResourceManager.GetString("s71215001", resourceCulture);
            }
        }
        
        public static string s71218000 {
            get {
                return ResourceManager.GetString("s71218000", resourceCulture);
            }
        }
        
        public static string s71218001 {
            get {
                return ResourceManager.GetString("s71218001", resourceCulture);
            }
        }
        
        public static string s71218002 {
            get {
                return ResourceManager.GetString("s71218002", resourceCulture);
            }
        }
        
        public static string s71218003 {
            get {
                return ResourceManager.GetString("s71218003", resourceCulture);
            }
        }
        
        public static string s71220001 {
            get {
                return ResourceManager.GetString("s71220001", resourceCulture);
            }
        }
        
        public static string s71226000 {
            get {
                return ResourceManager.GetString("s71226000", resourceCulture);
            }
        }
        
        public static string s71235000 {
            get {
                return ResourceManager.GetString("s71235000", resourceCulture);
            }
        }
        
        public static string s71240000 {
            get {
                return ResourceManager.GetString("s71240000", resourceCulture);
            }
        }
        
        public static string s71256000 {
            get {
                return ResourceManager.GetString("s71256000", resourceCulture);
            }
        }
        
        public static string s71256001 {
            get {
                return ResourceManager.GetString("s71256001", resourceCulture);
            }
        }
        
        public static string s71256004 {
            get {
                return ResourceManager.GetString("s71256004", resourceCulture);
            }
        }
        
        public static string s71256006 {
            get {
                return ResourceManager.GetString("s71256006", resourceCulture);
            }
        }
        
        public static string s71256007 {
            get {
                return ResourceManager.GetString("s71256007", resourceCulture);
            }
        }
        
        public static string s71256008 {
            get {
                return ResourceManager.GetString("s71256008", resourceCulture);
            }
        }
        
        public static string s71256009 {
            get {
                return ResourceManager.GetString("s71256009", resourceCulture);
            }
        }
        
        public static string s71256010 {
            get {
                return ResourceManager.GetString("s71256010", resourceCulture);
            }
        }
        
        public static string s71256011 {
            get {
                return ResourceManager.GetString("s71256011", resourceCulture);
            }
        }
        
        public static string s71256012 {
            get {
                return ResourceManager.GetString("s71256012", resourceCulture);
            }
        }
        
        public static string s71256013 {
            get {
                return ResourceManager.GetString("s71256013", resourceCulture);
            }
        }
        
        public static string s71256014 {
            get {
                return ResourceManager.GetString("s71256014", resourceCulture);
            }
        }
        
        public static string s71256015 {
            get {
                return ResourceManager.GetString("s71256015", resourceCulture);
            }
        }
        
        public static string s71256016 {
            get {
                return ResourceManager.GetString("s71256016", resourceCulture);
            }
        }
        
        public static string s71256019 {
            get {
                return ResourceManager.GetString("s71256019", resourceCulture);
            }
        }
        
        public static string s71256020 {
            get {
                return ResourceManager.GetString("s71256020", resourceCulture);
            }
        }
        
        public static string s71256021 {
            get {
                return ResourceManager.GetString("s71256021", resourceCulture);
            }
        }
        
        public static string s71256022 {
            get {
                return ResourceManager.GetString("s71256022", resourceCulture);
            }
        }
        
        public static string s71256023 {
            get {
                return ResourceManager.GetString("s71256023", resourceCulture);
            }
        }
        
        public static string s71256024 {
            get {
                return ResourceManager.GetString("s71256024", resourceCulture);
            }
        }
        
        public static string s71256026 {
            get {
                return ResourceManager.GetString("s71256026", resourceCulture);
            }
        }
        
        public static string s71256027 {
            get {
                return ResourceManager.GetString("s71256027", resourceCulture);
            }
        }
        
        public static string s71256028 {
            get {
                return ResourceManager.GetString("s71256028", resourceCulture);
            }
        }
        
        public static string s71256029 {
            get {
                return ResourceManager.GetString("s71256029", resourceCulture);
            }
        }
        
        public static string s71256030 {
            get {
                return ResourceManager.GetString("s71256030", resourceCulture);
            }
        }
        
        public static string s71256031 {
            get {
                return ResourceManager.GetString("s71256031", resourceCulture);
            }
        }
        
        public static string s71256032 {
            get {
                return ResourceManager.GetString("s71256032", resourceCulture);
            }
        }
        
        public static string s71256033 {
            get {
                return ResourceManager.GetString("s71256033", resourceCulture);
            }
        }
        
        public static string s71256040 {
            get {
                return ResourceManager.GetString("s71256040", resourceCulture);
            }
        }
        
        public static string s71256054 {
            get {
                return ResourceManager.GetString("s71256054", resourceCulture);
            }
        }
        
        public static string s71256070 {
            get {
                return ResourceManager.GetString("s71256070", resourceCulture);
            }
        }
        
        public static string s71256071 {
            get {
                return ResourceManager.GetString("s71256071", resourceCulture);
            }
        }
        
        public static string s71256073 {
            get {
                return ResourceManager.GetString("s71256073", resourceCulture);
            }
        }
        
        public static string s71256074 {
            get {
                return ResourceManager.GetString("s71256074", resourceCulture);
            }
        }
        
        public static string s71256075 {
            get {
                return ResourceManager.GetString("s71256075", resourceCulture);
            }
        }
        
        public static string s71256080 {
            get {
                return ResourceManager.GetString("s71256080", resourceCulture);
            }
        }
        
        public static string s71256082 {
            get {
                return ResourceManager.GetString("s71256082", resourceCulture);
            }
        }
        
        public static string s71256083 {
            get {
                return ResourceManager.GetString("s71256083", resourceCulture);
            }
        }
        
        public static string s71256084 {
            get {
                return ResourceManager.GetString("s71256084", resourceCulture);
            }
        }
        
        public static string s71256085 {
            get {
                return ResourceManager.GetString("s71256085", resourceCulture);
            }
        }
        
        public static string s71256086 {
            get {
                return ResourceManager.GetString("s71256086", resourceCulture);
            }
        }
        
        public static string s71261001 {
            get {
                return ResourceManager.GetString("s71261001", resourceCulture);
            }
        }
        
        public static string s71261002 {
            get {
                return ResourceManager.GetString("s71261002", resourceCulture);
            }
        }
        
        public static string s71261003 {
            get {
                return ResourceManager.GetString("s71261003", resourceCulture);
            }
        }
        
        public static string s71261004 {
            get {
                return ResourceManager.GetString("s71261004", resourceCulture);
            }
        }
        
        public static string s71261005 {
            get {
                return ResourceManager.GetString("s71261005", resourceCulture);
            }
        }
        
        public static string s71263001 {
            get {
                return ResourceManager.GetString("s71263001", resourceCulture);
            }
        }
        
        public static string s71263002 {
            get {
                return ResourceManager.GetString("s71263002", resourceCulture);
            }
        }
        
        public static string s71263003 {
            get {
                return ResourceManager.GetString("s71263003", resourceCulture);
            }
        }
        
        public static string s71263004 {
            get {
                return ResourceManager.GetString("s71263004", resourceCulture);
            }
        }
        
        public static string s71263005 {
            get {
                return ResourceManager.GetString("s71263005", resourceCulture);
            }
        }
        
        public static string s71263006 {
            get {
                return ResourceManager.GetString("s71263006", resourceCulture);
            }
        }
        
        public static string s71264000 {
            get {
                return ResourceManager.GetString("s71264000", resourceCulture);
            }
        }
        
        public static string s71269000 {
            get {
                return ResourceManager.GetString("s71269000", resourceCulture);
            }
        }
        
        public static string s71279001 {
            get {
                return ResourceManager.GetString("s71279001", resourceCulture);
            }
        }
        
        public static string s712790012 {
            get {
                return ResourceManager.GetString("s712790012", resourceCulture);
            }
        }
        
        public static string s71293000 {
            get {
                return ResourceManager.GetString("s71293000", resourceCulture);
            }
        }
        
        public static string s71295000 {
            get {
                return ResourceManager.GetString("s71295000", resourceCulture);
            }
        }
        
        public static string s71299000 {
            get {
                return ResourceManager.GetString("s71299000", resourceCulture);
            }
        }
        
        public static string s71304001 {
            get {
                return ResourceManager.GetString("s71304001", resourceCulture);
            }
        }
        
        public static string s71304002 {
            get {
                return ResourceManager.GetString("s71304002", resourceCulture);
            }
        }
        
        public static string s71310001 {
            get {
                return ResourceManager.GetString("s71310001", resourceCulture);
            }
        }
        
        public static string s71344000 {
            get {
                return ResourceManager.GetString("s71344000", resourceCulture);
            }
        }
        
        public static string s71344001 {
            get {
                return ResourceManager.GetString("s71344001", resourceCulture);
            }
        }
        
        public static string s71344002 {
            get {
                return ResourceManager.GetString("s71344002", resourceCulture);
            }
        }
        
        public static string s71344003 {
            get {
                return ResourceManager.GetString("s71344003", resourceCulture);
            }
        }
        
        public static string s71344004 {
            get {
                return ResourceManager.GetString("s71344004", resourceCulture);
            }
        }
        
        public static string s71344005 {
            get {
                return ResourceManager.GetString("s71344005", resourceCulture);
            }
        }
        
        public static string s71344006 {
            get {
                return ResourceManager.GetString("s71344006", resourceCulture);
            }
        }
        
        public static string s71344007 {
            get {
                return ResourceManager.GetString("s71344007", resourceCulture);
            }
        }
        
        public static string s71361000 {
            get {
                return ResourceManager.GetString("s71361000", resourceCulture);
            }
        }
        
        public static string s71361001 {
            get {
                return ResourceManager.GetString("s71361001", resourceCulture);
            }
        }
        
        public static string s71361002 {
            get {
                return ResourceManager.GetString("s71361002", resourceCulture);
            }
        }
        
        public static string s71361003 {
            get {
                return ResourceManager.GetString("s71361003", resourceCulture);
            }
        }
        
        public static string s71372001 {
            get {
                return ResourceManager.GetString("s71372001", resourceCulture);
            }
        }
        
        public static string s71372002 {
            get {
                return ResourceManager.GetString("s71372002", resourceCulture);
            }
        }
        
        public static string s71372003 {
            get {
                return ResourceManager.GetString("s71372003", resourceCulture);
            }
        }
        
        public static string s71372004 {
            get {
                return ResourceManager.GetString("s71372004", resourceCulture);
            }
        }
        
        public static string s71372005 {
            get {
                return ResourceManager.GetString("s71372005", resourceCulture);
            }
        }
        
        public static string s71372006 {
            get {
                return ResourceManager.GetString("s71372006", resourceCulture);
            }
        }
        
        public static string s71372007 {
            get {
                return ResourceManager.GetString("s71372007", resourceCulture);
            }
        }
        
        public static string s71372008 {
            get {
                return ResourceManager.GetString("s71372008", resourceCulture);
            }
        }
        
        public static string s71372009 {
            get {
                return ResourceManager.GetString("s71372009", resourceCulture);
            }
        }
        
        public static string s71372010 {
            get {
                return ResourceManager.GetString("s71372010", resourceCulture);
            }
        }
        
        public static string s71372011 {
            get {
                return ResourceManager.GetString("s71372011", resourceCulture);
            }
        }
        
        public static string s71372012 {
            get {
                return ResourceManager.GetString("s71372012", resourceCulture);
            }
        }
        
        public static string s71372013 {
            get {
                return ResourceManager.GetString("s71372013", resourceCulture);
            }
        }
        
        public static string s71372014 {
            get {
                return ResourceManager.GetString("s71372014", resourceCulture);
            }
        }
        
        public static string s71372015 {
            get {
                return ResourceManager.GetString("s71372015", resourceCulture);
            }
        }
        
        public static string s71372016 {
            get {
                return ResourceManager.GetString("s71372016", resourceCulture);
            }
        }
        
        public static string s71372017 {
            get {
                return ResourceManager.GetString("s71372017", resourceCulture);
            }
        }
        
        public static string s71378000 {
            get {
                return ResourceManager.GetString("s71378000", resourceCulture);
            }
        }
        
        public static string s71378001 {
            get {
                return ResourceManager.GetString("s71378001", resourceCulture);
            }
        }
        
        public static string s71378002 {
            get {
                return ResourceManager.GetString("s71378002", resourceCulture);
            }
        }
        
        public static string s71380001 {
            get {
                return ResourceManager.GetString("s71380001", resourceCulture);
            }
        }
        
        public static string s71391001 {
            get {
                return ResourceManager.GetString("s71391001", resourceCulture);
            }
        }
        
        public static string s71397001 {
            get {
                return ResourceManager.GetString("s71397001", resourceCulture);
            }
        }
        
        public static string s71397002 {
            get {
                return ResourceManager.GetString("s71397002", resourceCulture);
            }
        }
        
        public static string s71397003 {
            get {
                return ResourceManager.GetString("s71397003", resourceCulture);
            }
        }
        
        public static string s71411001 {
            get {
                return ResourceManager.GetString("s71411001", resourceCulture);
            }
        }
        
        public static string s71411002 {
            get {
                return ResourceManager.GetString("s71411002", resourceCulture);
            }
        }
        
        public static string s71411003 {
            get {
                return ResourceManager.GetString("s71411003", resourceCulture);
            }
        }
        
        public static string s71411004 {
            get {
                return ResourceManager.GetString("s71411004", resourceCulture);
            }
        }
        
        public static string s71411005 {
            get {
                return ResourceManager.GetString("s71411005", resourceCulture);
            }
        }
        
        public static string s71421000 {
            get {
                return ResourceManager.GetString("s71421000", resourceCulture);
            }
        }
        
        public static string s71427001 {
            get {
                return ResourceManager.GetString("s71427001", resourceCulture);
            }
        }
        
        public static string s71471001 {
            get {
                return ResourceManager.GetString("s71471001", resourceCulture);
            }
        }
        
        public static string s71484001 {
            get {
                return ResourceManager.GetString("s71484001", resourceCulture);
            }
        }
        
        public static string s71484002 {
            get {
                return ResourceManager.GetString("s71484002", resourceCulture);
            }
        }
        
        public static string s71484004 {
            get {
                return ResourceManager.GetString("s71484004", resourceCulture);
            }
        }
        
        public static string s71484005 {
            get {
                return ResourceManager.GetString("s71484005", resourceCulture);
            }
        }
        
        public static string s71484006 {
            get {
                return ResourceManager.GetString("s71484006", resourceCulture);
            }
        }
        
        public static string s71487001 {
            get {
                return ResourceManager.GetString("s71487001", resourceCulture);
            }
        }
        
        public static string s71511001 {
            get {
                return ResourceManager.GetString("s71511001", resourceCulture);
            }
        }
        
        public static string s71511002 {
            get {
                return ResourceManager.GetString("s71511002", resourceCulture);
            }
        }
        
        public static string s71511003 {
            get {
                return ResourceManager.GetString("s71511003", resourceCulture);
            }
        }
        
        public static string s71563000 {
            get {
                return ResourceManager.GetString("s71563000", resourceCulture);
            }
        }
        
        public static string s71563001 {
            get {
                return ResourceManager.GetString("s71563001", resourceCulture);
            }
        }
        
        public static string s71563002 {
            get {
                return ResourceManager.GetString("s71563002", resourceCulture);
            }
        }
        
        public static string s71563003 {
            get {
                return ResourceManager.GetString("s71563003", resourceCulture);
            }
        }
        
        public static string s71563004 {
            get {
                return ResourceManager.GetString("s71563004", resourceCulture);
            }
        }
        
        public static string s71563005 {
            get {
                return ResourceManager.GetString("s71563005", resourceCulture);
            }
        }
        
        public static string s71574000 {
            get {
                return ResourceManager.GetString("s71574000", resourceCulture);
            }
        }
        
        public static string s71574001 {
            get {
                return ResourceManager.GetString("s71574001", resourceCulture);
            }
        }
        
        public static string s71588001 {
            get {
                return ResourceManager.GetString("s71588001", resourceCulture);
            }
        }
        
        public static string s71632001 {
            get {
                return ResourceManager.GetString("s71632001", resourceCulture);
            }
        }
        
        public static string s71632002 {
            get {
                return ResourceManager.GetString("s71632002", resourceCulture);
            }
        }
        
        public static string s71632003 {
            get {
                return ResourceManager.GetString("s71632003", resourceCulture);
            }
        }
        
        public static string s71632004 {
            get {
                return ResourceManager.GetString("s71632004", resourceCulture);
            }
        }
        
        public static string s71632005 {
            get {
                return ResourceManager.GetString("s71632005", resourceCulture);
            }
        }
        
        public static string s71632006 {
            get {
                return ResourceManager.GetString("s71632006", resourceCulture);
            }
        }
        
        public static string s71632007 {
            get {
                return ResourceManager.GetString("s71632007", resourceCulture);
            }
        }
        
        public static string s71632008 {
            get {
                return ResourceManager.GetString("s71632008", resourceCulture);
            }
        }
        
        public static string s71632009 {
            get {
                return ResourceManager.GetString("s71632009", resourceCulture);
            }
        }
        
        public static string s71632010 {
            get {
                return ResourceManager.GetString("s71632010", resourceCulture);
            }
        }
        
        public static string s71632011 {
            get {
                return ResourceManager.GetString("s71632011", resourceCulture);
            }
        }
        
        public static string s71636001 {
            get {
                return ResourceManager.GetString("s71636001", resourceCulture);
            }
        }
        
        public static string s71724001 {
            get {
                return ResourceManager.GetString("s71724001", resourceCulture);
            }
        }
        
        public static string s71724002 {
            get {
                return ResourceManager.GetString("s71724002", resourceCulture);
            }
        }
        
        public static string s71724003 {
            get {
                return ResourceManager.GetString("s71724003", resourceCulture);
            }
        }
        
        public static string s71742000 {
            get {
                return ResourceManager.GetString("s71742000", resourceCulture);
            }
        }
        
        public static string s71742001 {
            get {
                return ResourceManager.GetString("s71742001", resourceCulture);
            }
        }
        
        public static string s71742002 {
            get {
                return ResourceManager.GetString("s71742002", resourceCulture);
            }
        }
        
        public static string s71746000 {
            get {
                return ResourceManager.GetString("s71746000", resourceCulture);
            }
        }
        
        public static string s71746001 {
            get {
                return ResourceManager.GetString("s71746001", resourceCulture);
            }
        }
        
        public static string s71758001 {
            get {
                return ResourceManager.GetString("s71758001", resourceCulture);
            }
        }
        
        public static string s71758002 {
            get {
                return ResourceManager.GetString("s71758002", resourceCulture);
            }
        }
        
        public static string s71758003 {
            get {
                return ResourceManager.GetString("s71758003", resourceCulture);
            }
        }
        
        public static string s71758005 {
            get {
                return ResourceManager.GetString("s71758005", resourceCulture);
            }
        }
        
        public static string s71764001 {
            get {
                return ResourceManager.GetString("s71764001", resourceCulture);
            }
        }
        
        public static string s71787000 {
            get {
                return ResourceManager.GetString("s71787000", resourceCulture);
            }
        }
        
        public static string s71787001 {
            get {
                return ResourceManager.GetString("s71787001", resourceCulture);
            }
        }
        
        public static string s71818000 {
            get {
                return ResourceManager.GetString("s71818000", resourceCulture);
            }
        }
        
        public static string s71818001 {
            get {
                return ResourceManager.GetString("s71818001", resourceCulture);
            }
        }
        
        public static string s71840001 {
            get {
                return ResourceManager.GetString("s71840001", resourceCulture);
            }
        }
        
        public static string s71844001 {
            get {
                return ResourceManager.GetString("s71844001", resourceCulture);
            }
        }
        
        public static string s71844002 {
            get {
                return ResourceManager.GetString("s71844002", resourceCulture);
            }
        }
        
        public static string s71863000 {
            get {
                return ResourceManager.GetString("s71863000", resourceCulture);
            }
        }
        
        public static string s71863001 {
            get {
                return ResourceManager.GetString("s71863001", resourceCulture);
            }
        }
        
        public static string s71875000 {
            get {
                return ResourceManager.GetString("s71875000", resourceCulture);
            }
        }
        
        public static string s71875001 {
            get {
                return ResourceManager.GetString("s71875001", resourceCulture);
            }
        }
        
        public static string s71875002 {
            get {
                return ResourceManager.GetString("s71875002", resourceCulture);
            }
        }
        
        public static string s71875003 {
            get {
                return ResourceManager.GetString("s71875003", resourceCulture);
            }
        }
        
        public static string s71875004 {
            get {
                return ResourceManager.GetString("s71875004", resourceCulture);
            }
        }
        
        public static string s71875005 {
            get {
                return ResourceManager.GetString("s71875005", resourceCulture);
            }
        }
        
        public static string s71884001 {
            get {
                return ResourceManager.GetString("s71884001", resourceCulture);
            }
        }
        
        public static string s71904000 {
            get {
                return ResourceManager.GetString("s71904000", resourceCulture);
            }
        }
        
        public static string s71904001 {
            get {
                return ResourceManager.GetString("s71904001", resourceCulture);
            }
        }
        
        public static string s71904002 {
            get {
                return ResourceManager.GetString("s71904002", resourceCulture);
            }
        }
        
        public static string s71904003 {
            get {
                return ResourceManager.GetString("s71904003", resourceCulture);
            }
        }
        
        public static string s71917001 {
            get {
                return ResourceManager.GetString("s71917001", resourceCulture);
            }
        }
    }
}
