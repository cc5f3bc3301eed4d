using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 文本下滑线属性
/// </summary>
class UnderlineProperty
{
	public Color _color;//颜色
    public Vector3 _position;//坐标
    public float _width;//宽度
	public float _height;//高度
    /// <summary>
    /// 重心：UP:上(0.5,1) Middle:中(0.5,0.5) Down:下(0.5,0)
    /// </summary>
    public Vector2 _privot;
}
