/*
 * Carries one untyped payload as the data bound to each scroll cell.
 */
using UnityEngine;

namespace FancyScrollView
{
    /// <summary>
    /// 用于每个单元格绑定的数据
    /// </summary>
    public class GeneralCellDto
    {
        public object Message;
    }
}
