/*
 * Stores servo positions keyed by int and gives uncaptioned ones automatic captions such as
 * #P0001. _increaseNumber follows the highest automatic number added, and ReorderAutoCaption
 * renumbers the automatic captions from 1 in the order Data enumerates them.
 */
using BrightJade;
namespace JaltaVik.Robot
{
    public class PositionModel : Model<int, ServoPosition>
    {
        int _increaseNumber = 0;
        public string NextDefaultCaption
        {
            get
            {
                // Example: with _increaseNumber 7 this yields #P0008. Reading it does not advance
                // the counter; Add does.
                return string.Format("#P{0:0000}", _increaseNumber + 1);
            }
        }

        public bool IsAutoCaption(string caption)
        {
            if (caption != null)
            {
                // Only the shape is checked, so any 6-character caption starting with #P counts,
                // digits or not.
                return caption.StartsWith("#P") && caption.Length == 6;
            }
            else
            {
                return false;
            }
        }

        public override void Add(ServoPosition value)
        {
            int autoCaptionNumber = 0;
            string caption = value.Caption;
            if (IsAutoCaption(caption))
            {
                // A failed parse leaves autoCaptionNumber at 0, so the counter keeps its value.
                int.TryParse(caption.Substring(2), out autoCaptionNumber);
            }
            if (_increaseNumber < autoCaptionNumber)
            {
                _increaseNumber = autoCaptionNumber;
            }
            if (string.IsNullOrEmpty(caption))
            {
                value.Caption = NextDefaultCaption;
                _increaseNumber++;
            }
            base.Add(value);
        }

        /// <summary>
        /// 重新对自动标签排序
        /// </summary>
        public bool ReorderAutoCaption()
        {
            bool isReorder = false;
            _increaseNumber = 0;
            foreach (var pair in Data)
            {
                string caption = pair.Value.Caption;
                if (IsAutoCaption(caption))
                {
                    isReorder = true;
                    // Example: captions #P0003, Wave, #P0009 become #P0001, Wave, #P0002, and the
                    // counter ends at 2.
                    pair.Value.Caption = string.Format("#P{0:0000}", ++_increaseNumber);
                }
            }

            return isReorder;
        }


        /// <summary>
        /// 重置自动标签计数器
        /// </summary>
        public void ResetAutoNumber()
        {
            _increaseNumber = 0;
        }

    }

}
