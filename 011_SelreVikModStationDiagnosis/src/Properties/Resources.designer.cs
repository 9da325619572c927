namespace SelreVik.ModStation.Diagnosis.Properties {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SelreVik.ModStation.Diagnosis.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурсов со строгой типизацией.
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
        ///   Ищет локализованную строку, похожую на ../configuration/Dravaza.ModStation.xml.
        /// </summary>
        internal static string ConfigurationUrl {
            get {
                return ResourceManager.GetString("ConfigurationUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/de-DE_active.png.
        /// </summary>
        internal static string de_DE_ActiveUri {
            get {
                return ResourceManager.GetString("de_DE_ActiveUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/de-DE_highlight.png.
        /// </summary>
        internal static string de_DE_HighlightUri {
            get {
                return ResourceManager.GetString("de_DE_HighlightUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/de-DE_normal.png.
        /// </summary>
        internal static string de_DE_NormalUri {
            get {
                return ResourceManager.GetString("de_DE_NormalUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EN_Active {
            get {
                object obj = ResourceManager.GetObject("EN_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EN_Normal {
            get {
                object obj = ResourceManager.GetObject("EN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/en-US_active.png.
        /// </summary>
        internal static string en_US_ActiveUri {
            get {
                return ResourceManager.GetString("en_US_ActiveUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/en-US_highlight.png.
        /// </summary>
        internal static string en_US_HighlightUri {
            get {
                return ResourceManager.GetString("en_US_HighlightUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/en-US_normal.png.
        /// </summary>
        internal static string en_US_NormalUri {
            get {
                return ResourceManager.GetString("en_US_NormalUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/es-ES_active.png.
        /// </summary>
        internal static string es_ES_ActiveUri {
            get {
                return ResourceManager.GetString("es_ES_ActiveUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/es-ES_highlight.png.
        /// </summary>
        internal static string es_ES_HighlightUri {
            get {
                return ResourceManager.GetString("es_ES_HighlightUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/es-ES_normal.png.
        /// </summary>
        internal static string es_ES_NormalUri {
            get {
                return ResourceManager.GetString("es_ES_NormalUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/fr-FR_active.png.
        /// </summary>
        internal static string fr_FR_ActiveUri {
            get {
                return ResourceManager.GetString("fr_FR_ActiveUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/fr-FR_highlight.png.
        /// </summary>
        internal static string fr_FR_HighlightUri {
            get {
                return ResourceManager.GetString("fr_FR_HighlightUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/fr-FR_normal.png.
        /// </summary>
        internal static string fr_FR_NormalUri {
            get {
                return ResourceManager.GetString("fr_FR_NormalUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RU_Active {
            get {
                object obj = ResourceManager.GetObject("RU_Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RU_Normal {
            get {
                object obj = ResourceManager.GetObject("RU_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/ru-RU_active.png.
        /// </summary>
        internal static string ru_RU_ActiveUri {
            get {
                return ResourceManager.GetString("ru_RU_ActiveUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/ru-RU_highlight.png.
        /// </summary>
        internal static string ru_RU_HighlightUri {
            get {
                return ResourceManager.GetString("ru_RU_HighlightUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/ru-RU_normal.png.
        /// </summary>
        internal static string ru_RU_NormalUri {
            get {
                return ResourceManager.GetString("ru_RU_NormalUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/zh-SG_active.png.
        /// </summary>
        internal static string zh_SG_ActiveUri {
            get {
                return ResourceManager.GetString("zh_SG_ActiveUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/zh-SG_highlight.png.
        /// </summary>
        internal static string zh_SG_HighlightUri {
            get {
                return ResourceManager.GetString("zh_SG_HighlightUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на /SelreVik.ModStation.Diagnosis;component/Resources/images/langlist/zh-SG_normal.png.
        /// </summary>
        internal static string zh_SG_NormalUri {
            get {
                return ResourceManager.GetString("zh_SG_NormalUri", resourceCulture);
            }
        }
    }
}
