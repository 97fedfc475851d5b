/*
 * Store of ServoData records keyed by servo ID, adding a way to move a record to a new ID.
 */
using BrightJade;

namespace JaltaVik.Servo
{
    /// <summary>
    /// 舵机数据存储模型
    /// </summary>
    public class ServoDataModel:Model<byte,ServoData>
    {
        /// <summary>
        /// 修改ID
        /// </summary>
        /// <param name="newID"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ChangeID(byte newID, ServoData data)
        {
            //新ID未被占用时才可修改
            if(!Exist(newID))
            {
                // The old key must be removed before UserData.ID changes, because model.ID reads
                // that value. When newID is already taken, the method returns false and changes
                // nothing.
                var model = data;
                //移除原来Key
                Data.Remove(model.ID);
                //加入新的Key
                Data.Add(newID, model);
                //更新舵机数据中的ID
                model.UserData.ID = newID;
                return true;
            }
            else
            {
                return false;
            }
        }
    }  
}
