/*
 * Produces C source text that declares numbered constants. The collection gathers ValueDefination
 * items, and its ToString assigns each item a name made from Prefix plus a zero-padded 1-based
 * index. It also sets each item's output form, then joins their texts. Every item emits a comment
 * line followed by either a #define or a const long declaration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JaltaVik.ServoManager
{
    /// <summary>
    /// Selects the output form of ValueDefination.ToString. Macro is the first member, so it is the
    /// default for a new object or collection.
    /// </summary>
    public enum DefinationMethod
    {
        /// <summary>
        /// 宏定义
        /// </summary>
        Macro,
        /// <summary>
        /// 常量定义
        /// </summary>
        Variable
    }

    /// <summary>
    /// 表示赋值变量定义的集合
    /// </summary>
    public class ValueDefinationCollection
    {

        private List<ValueDefination> _list;

        /// <summary>
        /// 元素的个数
        /// </summary>
        public Int32 Count
        {
            get
            {
                return _list.Count;
            }
        }

        /// <summary>
        /// 定义的方法(宏定义还是赋值)
        /// </summary>
        public DefinationMethod Method { get; set; }

        /// <summary>
        /// 前缀字符
        /// </summary>
        public String Prefix { get; set; }

        /// <summary>
        /// 变量的填充位数
        /// </summary>
        public int FillZeroCount{get;set;}
        



        /// <summary>
        /// 构造函数
        /// </summary>
        public ValueDefinationCollection()
        {
            // A padding of 2 gives names such as PREFIX01. Larger indices simply grow, so the
            // 100th item becomes PREFIX100.
            this.FillZeroCount = 2;
            _list = new List<ValueDefination>();
        }

        #region Operator
        /// <summary>
        /// 添加一个元素
        /// </summary>
        /// <param name="def"></param>
        public void Add(ValueDefination def)
        {
            _list.Add(def);
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Mutates the stored items: any Method or Variable set on them beforehand is overwritten.
        /// An empty collection yields an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            Int32 count = 0;
            foreach (ValueDefination v in _list)
            {
                v.Method = this.Method;
                // The "D" format pads the index with zeros to FillZeroCount digits. For example,
                // Prefix "P" with padding 3 gives P001 for the first item. A null Prefix
                // concatenates as empty, leaving only the digits.
                v.Variable = this.Prefix + (++count).ToString(String.Format("D{0}", this.FillZeroCount));
                sb.Append(v.ToString());
            }
            return sb.ToString();
        }

        #endregion
    }

    /// <summary>
    /// 表述变量定义
    /// </summary>
    public class ValueDefination
    {
        /// <summary>
        /// 定义的方法（宏定义还是变量定义）
        /// </summary>
        public DefinationMethod Method { get; set; }

        /// <summary>
        /// 变量名称
        /// </summary>
        public String Variable { get; set; }

        /// <summary>
        /// 变量的数值
        /// </summary>
        public Int32 Value { get; set; }

        /// <summary>
        /// 注释
        /// </summary>
        public String Comment { get; set; }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ValueDefination()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="variable"></param>
        /// <param name="val"></param>
        /// <param name="comment"></param>
        public ValueDefination(String variable, Int32 val, 
            String comment)
        {
            this.Variable = variable;
            this.Value = val;
            this.Comment = comment;
        }

        #region Overrides

        /// <summary>
        /// ToString方法
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Each item yields two CRLF-terminated lines. For example, comment "hold", name P01
            // and value 1500 give "// hold" followed by "#define P01 1500" for Macro. For
            // Variable, the second line is "const long P01 = 1500;".
            return String.Format(Method == DefinationMethod.Macro 
            ? "// {0}\r\n#define {1} {2}\r\n" 
            : "// {0}\r\nconst long {1} = {2};\r\n", 
                this.Comment, this.Variable, this.Value);
        }

        #endregion
    }


}
