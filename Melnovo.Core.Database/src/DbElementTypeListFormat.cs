using Melnovo.Core.Geometry;


namespace Melnovo.Core.Database
{
	/// <summary>
	/// Formats lists of element types as strings according to the settings
	/// in this object. Compare to <see cref="DbElementTypeFormat"/>, which formats
	/// a single element type.
	/// </summary>
	/// <remarks>
	/// The output from this kind of formatter can be:
	/// <pre>
	/// prefix
	/// list-of-element-types (each element formatted according to a ElementTypeFormat object)
	/// postfix
	/// </pre>
	/// This format object has more controls than
	/// the ElementTypeFormat object, especially for the
	/// non-element-type part of the string. There is a prefix
	/// string that is only output once (the prefix), a postfix
	/// string that is only output once (the postfix), a string that is
	/// output between element types (the between-elements string),
	/// as well as a flexible break string which is output every Nth
	/// element (the break string).
	/// </remarks>
    public class DbElementTypeListFormat
    {
        /// <summary>
        /// Builds a formatter that writes each element type on its own line, with empty prefix,
        /// postfix, split and break text.
        /// </summary>
        public DbElementTypeListFormat(DbElementTypeFormat nounformat)
        {
            noun_format_ = nounformat;
        }

		// Convenient way to build one
        public DbElementTypeListFormat(DbElementTypeFormat nounformat, string text_after_noun)
        {
            noun_format_ = nounformat;
            text_after_noun_ = text_after_noun;
        }

        public DbElementTypeFormat ElementTypeFormat
        {
            get
            {
                return noun_format_;
            }
            set
            {
                noun_format_ = value;
            }
        }
        /// <summary>
        /// Setting this property, even to its default value, turns on grouping by this field. There
        /// is no way to turn grouping off again on this instance.
        /// </summary>
        public DbNounField SplitField
        {
            get
            {
                return split_field_;
            }
            set
            {
                split_field_ = value;
                split_field_set_ = true;

            }
        }
        public string TextAtStart
        {
            get
            {
                return text_at_start_;
            }
            set
            {
                text_at_start_ = value;
            }
        }
        public string TextBeforeElementType
        {
            get
            {
                return text_before_noun_;
            }
            set
            {
                text_before_noun_ = value;
            }
        }
        public string TextAfterElementType
        {
            get
            {
                return text_after_noun_;
            }
            set
            {
                text_after_noun_ = value;
            }
        }
        public string TextBeforeSplitFieldName
        {
            get
            {
                return text_before_split_field_name_;
            }
            set
            {
                text_before_split_field_name_ = value;
            }
        }
        public string TextAfterSplitFieldName
        {
            get
            {
                return text_after_split_field_name_;
            }
            set
            {
                text_after_split_field_name_ = value;
            }
        }
        /// <summary>
        /// When false, the text before and after a split is still written at each group change, but
        /// the field value itself is left out.
        /// </summary>
        public bool IncludeSplitFieldName
        {
            get
            {
                return include_split_field_name_;
            }
            set
            {
                include_split_field_name_ = value;
            }
        }
        /// <summary>
        /// Zero disables breaks. With a count of 3, the break text goes before the 4th, 7th and
        /// later element types within a group.
        /// </summary>
        public int BreakCount
        {
            get
            {
                return break_count_;
            }
            set
            {
                break_count_ = value;
            }
        }
        public string BreakText
        {
            get
            {
                return break_text_;
            }
            set
            {
                break_text_ = value;
            }
        }
        public string TextAtEnd
        {
            get
            {
                return text_at_end_;
            }
            set
            {
                text_at_end_ = value;
            }
        }
        /// <summary>
        /// An empty list yields only the start text followed by the end text. Element types are
        /// grouped only where equal split values are next to each other in the list, so the caller
        /// must sort the list first if it wants one header per value.
        /// </summary>
        public string Format(DbElementTypeList mylist)
        {
            string res = "";
            res += text_at_start_;

            string lastsplit = "";
            int breaks = 0;
            // Forces a split header before the first element even when its split value equals the
            // initial empty lastsplit.
            bool first = true;

            foreach (DbElementType ele in mylist)
            {
                if (split_field_set_)
                {
                    string currentsplit = ele.GetAsString(split_field_);
                    if (first || currentsplit != lastsplit)
                    {
                        res += text_before_split_field_name_;
                        if (include_split_field_name_)
                            res += currentsplit;
                        res += text_after_split_field_name_;
                        lastsplit = currentsplit;
                        // Each new group restarts the break count, so a break never directly
                        // follows a split header.
                        breaks = 0;
                    }
                }

                // The break test runs before the element is written, so a break is never written
                // after the last element.
                if (break_count_ != 0 && breaks == break_count_)
                {
                    res += break_text_;
                    breaks = 0;
                }

                res += text_before_noun_;
                res += noun_format_.Format(ele);
                res += text_after_noun_;

                breaks++;
                first = false;
            }

            res += text_at_end_;

            return res;
        }

        private DbElementTypeFormat noun_format_;
        private DbNounField split_field_;
        private bool split_field_set_ = false;
        private string text_at_start_ = "";
        private string text_before_noun_ = "";
        /// <summary>
        /// The default puts one element type on each line.
        /// </summary>
        private string text_after_noun_ = "\n";
        private string text_before_split_field_name_ = "";
        private bool include_split_field_name_ = false;
        private string text_after_split_field_name_ = "";
        private int break_count_ = 0;
        private string break_text_ = "";
        private string text_at_end_ = "";
    }
}
