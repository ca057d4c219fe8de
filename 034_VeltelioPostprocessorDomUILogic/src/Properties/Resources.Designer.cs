namespace Veltelio.Postprocessor.Dom.UILogic.Properties {
    
    
    /// <summary>
    ///   Класс ресурса с типизированными ссылками на строки для поиска и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Veltelio.Postprocessor.Dom.UILogic.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на .Summary,.TableDescription,.SummaryHidden,.TableDescriptionHidden {
        ///  padding: 10px;
        ///}
        ///
        ///.SummaryCaption {
        ///   text-align: left;
        ///   font-size: 20px;
        ///   padding-top: 10px;
        ///   padding-left: 10px;
        ///}
        ///
        ///.TableDescription caption {
        ///   text-align: center;
        ///   font-size: 25px;
        ///   padding-bottom: 10px;
        ///}
        ///
        ///.TableDescription tbody tr td:nth-child(n + 2),
        ///.TableDescription thead tr th:nth-child(n + 2),
        ///.TableDescriptionHidden tbody tr td:nth-child(n + 2),
        ///.TableDescriptionHidden thead tr th:nth-child(n + 2) {
        ///   text-align: left;
        ///   width: 335px;
        ///}
        ///html,body,h1,h2,th,td,p,li,ul,div,form,span,a,i,input,button,b {
        ///margin: 0;
        ///[остальное содержимое см. в комментарии] xml-типа System.String.
        /// </summary>
        internal static string reportStyles {
            get {
                return ResourceManager.GetString("reportStyles", resourceCulture);
            }
        }
    }
}
