using System;

namespace GameLogic
{
    /// <summary>
    /// 多语言数据结构
    /// </summary>
    [Serializable]
    public class LanguageData
    {
        /// <summary>
        /// 语言名字:zh_cn,zh_tw,en
        /// </summary>
        public string LanguageName;
        /// <summary>
        /// The name shown to the player, separate from the language code.
        /// </summary>
        public string ShowName;
    }
}
