/*
 * Keeps servo actions keyed by ModelKey and gives them auto captions of the form "#A" plus four
 * digits, with _increaseNumber holding the highest auto number seen. Add raises the counter from
 * incoming auto captions, fills empty captions from it and makes sure the key is nonzero and not
 * already in the model. ReorderAutoCaption renumbers auto captions from 1.
 */
namespace JaltaVik.Robot
{
    using System;
    using System.Collections.Generic;
    using BrightJade;

    /// <summary>
    /// 动作模型
    /// </summary>
    public class ActionModel : Model<ModelKey, ServoAction>
    {
        private int _increaseNumber;

        /// <summary>
        /// 下一个动作的默认标题
        /// </summary>
        public string NextDefaultCaption
        {
            // With the counter at 7 this reads "#A0008"; reading it does not advance the counter.
            get { return string.Format("#A{0:0000}", _increaseNumber + 1); }
        }

        /// <summary>
        /// 是否是默认的动作标题
        /// </summary>
        public bool IsAutoCaption(string caption)
        {
            if (caption == null)
            {
                return false;
            }
            // Only the prefix and the length are checked, so "#Axyzw" also counts as an auto
            // caption.
            return caption.StartsWith("#A") && caption.Length == 6;
        }

        /// <summary>
        /// 重新排序默认标题的动作
        /// </summary>
        public bool ReorderAutoCaption()
        {
            bool flag = false;
            _increaseNumber = 0;
            foreach (KeyValuePair<ModelKey, ServoAction> kvp in base.Data)
            {
                string caption = kvp.Value.Caption;
                if (IsAutoCaption(caption))
                {
                    flag = true;
                    kvp.Value.Caption = string.Format("#A{0:0000}", ++_increaseNumber);
                }
            }
            return flag;
        }

        public override void Add(ServoAction value)
        {
            int auto = 0;
            string caption = value.Caption;
            if (IsAutoCaption(caption))
            {
                // "#A0012" yields 12; a tail that is not a number leaves auto at 0, so the counter
                // stays as it is.
                int.TryParse(caption.Substring(2), out auto);
            }
            if (_increaseNumber < auto)
            {
                _increaseNumber = auto;
            }
            //检查ID,保证ID唯一
            if (value.ID.Key == 0)
            {
                // Key 0 counts as unset; random keys are then drawn until none in the model
                // matches.
                value.ID.Key = RandomMaker.Next();
            }
            while (Exist(value.ID))
            {
                value.ID.Key = RandomMaker.Next();
            }
            //检查标题
            if (string.IsNullOrEmpty(caption))
            {
                // An empty caption takes the next number, and the counter moves up with it so the
                // next default differs.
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
