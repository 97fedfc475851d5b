/*
 * Sorted collection of servo macros that gives out auto captions of the form "#M" plus four
 * digits, the same scheme ActionModel uses with "#A". Add raises the counter to any auto number in
 * an incoming caption and fills an empty caption with the next number; unlike ActionModel, this
 * Add does not touch IDs.
 */
namespace JaltaVik.Robot
{
    using System;
    using System.Collections.Generic;
    using BrightJade;

    /// <summary>
    /// 宏命令模型
    /// </summary>
    public class MacroModel : SortedModel<ServoMacro>
    {
        private int _increaseNumber;

        /// <summary>
        /// 下一个宏命令的默认标题
        /// </summary>
        public string NextDefaultCaption
        {
            get { return string.Format("#M{0:0000}", _increaseNumber + 1); }
        }

        /// <summary>
        /// 是否是默认的宏命令标题
        /// </summary>
        public bool IsAutoCaption(string caption)
        {
            if (caption == null)
            {
                return false;
            }
            // "#M0003" counts as an auto caption; "#M12" does not, as the length must be six.
            return caption.StartsWith("#M") && caption.Length == 6;
        }

        /// <summary>
        /// 重新排序默认标题的宏
        /// </summary>
        public bool ReorderAutoCaption()
        {
            bool flag = false;
            _increaseNumber = 0;
            // Numbering follows the iteration order of Data, so which macro gets "#M0001" depends
            // on how the base orders its entries.
            foreach (KeyValuePair<ModelKey, ServoMacro> kvp in base.Data)
            {
                string caption = kvp.Value.Caption;
                if (IsAutoCaption(caption))
                {
                    flag = true;
                    kvp.Value.Caption = string.Format("#M{0:0000}", ++_increaseNumber);
                }
            }
            return flag;
        }

        public override void Add(ServoMacro value)
        {
            int auto = 0;
            string caption = value.Caption;
            if (IsAutoCaption(caption))
            {
                // A tail that is not a number leaves auto at 0, so such a caption does not move
                // the counter.
                int.TryParse(caption.Substring(2), out auto);
            }
            if (_increaseNumber < auto)
            {
                _increaseNumber = auto;
            }
            //检查标题
            if (string.IsNullOrEmpty(caption))
            {
                value.Caption = this.NextDefaultCaption;
                _increaseNumber++;
            }
            base.Add(value);
        }
        /// <summary>
        /// 重置自动计数
        /// </summary>
        public void ResetAutoNumber()
        {
            this._increaseNumber = 0;
        }
    }
}
