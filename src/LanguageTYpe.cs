using UnityEngine;

/// <summary>
/// 邮件语言id，与 LanguageManager.getLanguageType() 的 SystemLanguage 取值一致。
/// </summary>
public enum LanguageTYpe
{
    LANGUAGE_TYPE_CHINESE = (int)SystemLanguage.ChineseSimplified,
}
