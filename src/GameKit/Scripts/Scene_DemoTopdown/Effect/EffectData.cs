/*
 * Editor-created asset holding an effect's display names in two languages and its icon, exposed
 * read-only.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Effect", menuName = "Effect/New effect")]
public class EffectData : ScriptableObject
{
    [TextArea]
    [SerializeField] private string _nameRu;
    [TextArea]
    [SerializeField] private string _nameEn;
    [SerializeField] private Sprite _icon;

    public string NameRu { get => _nameRu; }
    public string NameEn { get => _nameEn; }
    public Sprite Icon { get => _icon; }
}
