using System;

namespace Dorlalix.UserControls
{
    /// <summary>
    /// Each member is a distinct bit, so a direction can be combined with Slide, Blend or Roll. For
    /// example, TopToBottom | Slide is 0x00040004. None is 0, so HasFlag(None) is always true and
    /// None must be tested with ==.
    /// </summary>
    [Flags]
    public enum PopupAnimations
    {
        /// <summary>
        /// Отсутствие анимации.
        /// </summary>
        None = 0,
        /// <summary>
        /// Анимация с левой стороны направо.
        /// </summary>
        LeftToRight = 0x00000001,
        /// <summary>
        /// Анимация с правой стороны налево.
        /// </summary>
        RightToLeft = 0x00000002,
        /// <summary>
        /// Анимация с верху вниз.
        /// </summary>
        TopToBottom = 0x00000004,
        /// <summary>
        /// Анимация с нижу наверх.
        /// </summary>
        BottomToTop = 0x00000008,
        /// <summary>
        /// Фиксированная анимация в центре.
        /// </summary>
        Center = 0x00000010,
        /// <summary>
        /// Анимация скольжения.
        /// </summary>
        Slide = 0x00040000,
        /// <summary>
        /// Анимация при помощи альфа-смешения (эффект затухания).
        /// Работает только, если <see cref="None"/>, не установлен.
        /// </summary>
        Blend = 0x00080000,
        /// <summary>
        /// Анимация сворачивания.<br/>
        /// <b>Примечание:</b> Анимация сворачивания работает только если 
        /// одна из анимации <see cref="LeftToRight"/>, <see cref="RightToLeft"/>, 
        /// <see cref="TopToBottom"/> или <see cref="BottomToTop"/> также задействуется.
        /// Например: <see cref="BottomToTop"/> сворачиватся сверху вниз.
        /// </summary>
        Roll = 0x00100000,
        /// <summary>
        /// Системные настройки по умолчанию.
        /// </summary>
        SystemDefault = 0x00200000
    }
}
