/*
 * Integer ids for GlobalEvent gameplay events, laid out from a base inside a block that reaches up
 * to __gameplay_end.
 */
using UnityEngine;

class wbEvent
{
    const int __base = 0;

    const int __gameplay_begin = __base + 1;
    /// <summary>
    /// Values: onclick 1, onDBclick 2, loaded 3; the rotctrl ids run 11 to 13 and the zoomctrl ids
    /// 21 to 23; __gameplay_end is 256.
    /// </summary>
    public const int gameplay_model_onclick = __gameplay_begin + 0;
    public const int gameplay_model_onDBclick = __gameplay_begin + 1;
    public const int gameplay_model_loaded = __gameplay_begin + 2;

    public const int gameplay_rotctrl_begin = __gameplay_begin + 10;
    public const int gameplay_rotctrl_update = __gameplay_begin + 11;
    public const int gameplay_rotctrl_end = __gameplay_begin + 12;

    public const int gameplay_zoomctrl_begin = __gameplay_begin + 20;
    public const int gameplay_zoomctrl_update = __gameplay_begin + 21;
    public const int gameplay_zoomctrl_end = __gameplay_begin + 22;

    const int __gameplay_end = __gameplay_begin + 255;
}
