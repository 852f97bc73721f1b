using System;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Filter for pipes that automatically scans through to see if elements should
    /// be passed.
    /// </summary>
    public class OnDiagramFilter : BaseFilter
    {
      
        /// <summary>
        /// Construct an instance of the pipe filter.
        /// </summary>
        /// <param name="diaName">The name of the diagram to pass</param>
        /// <param name="diaPage">The Page number to pass</param>
        public OnDiagramFilter(string diaName, int diaPage)
        {
            m_DiagramName = diaName;
            // remove any leading /'s from the diagram name
            while (m_DiagramName.StartsWith("/"))
                m_DiagramName = m_DiagramName.Substring(1);
            m_PageNumber = diaPage;
        }

        /// <summary>
        /// Construct an instance of the pipe filter.
        /// </summary>
        /// <param name="diaName">The name of the diagram to pass</param>
        public OnDiagramFilter(string diaName)
        {
            m_DiagramName = diaName;
            while (m_DiagramName.StartsWith("/"))
                m_DiagramName = m_DiagramName.Substring(1);
            // Page -1 means any page of the diagram matches.
            m_PageNumber = -1;
        }
        /// <summary>
        /// Examine an element to determine if it meets the filter conditions.
        /// </summary>
        /// <param name="element">The element to be examined.</param>
        /// <returns>True if the element meets the criterion.</returns>
        public override bool Valid(DbElement element)
        {
          if (element == null)
            return false;
          // Null or invalid elements fail before any attribute is read.
          if (element.IsNull || !element.IsValid)
            return false;
            try
            {
                return CheckElement(element);
            }
            catch (Exception )
            {
                // element is invalid - ignore it.
                return false;
            }
        }
        /// <summary>
        /// Always scans below.
        /// </summary>
        /// <param name="element">Element to test</param>
        /// <returns></returns>
        public override bool ScanBelow(DbElement element)
        {
            return true;
        }
        /// <summary>
        /// Clone the instance filter.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Passes the stored page, which rebuilds the same filter, including one made without a
            // page.
            return new OnDiagramFilter(this.m_DiagramName , this.m_PageNumber );
        }
        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="o">Other filter</param>
        /// <returns>Equal the same</returns>
        public override bool Equals(object o)
        {
            if (o.GetType() != typeof(OnDiagramFilter))
                return false;
            OnDiagramFilter f = (OnDiagramFilter)o;
            return ((m_DiagramName == f.m_DiagramName) && 
                    (m_PageNumber == f.m_PageNumber));

        }

        /// <summary>
        /// Returns a string representation of the diagram conditions.
        /// </summary>
        /// <returns>Text string</returns>
        public override string ToString()
        {
            // The text is for display only; Valid does not use it.
            return m_DiagramRefAtt.ShortName + " == " + m_DiagramName + " AND " +
                   m_PageNumberAtt.ShortName + " == " + m_PageNumber;
        }

        private bool CheckElement(DbElement refEle)
        {
            // Climbs owners until one carries the diagram reference; SCPLINE and SCHVAC end the
            // climb even when they lack it.
            while (!refEle.IsAttributeValid(m_DiagramRefAtt))
            {
                if (refEle.GetElementType() == DbElementTypeInstance.SCPLINE ||
                    refEle.GetElementType() == DbElementTypeInstance.SCHVAC)
                    break;

                refEle = refEle.Owner;
                if (refEle.IsNull || !refEle.IsValid)
                    return false;
            }
            try
            {
                return IsOnDrawing(refEle);
            }
            catch (Exception ) // element is invalid for some reason. 
            {
                return false;           // ignore it.
            }
        }

        /// <summary>
        /// check if refEle is on the diagram being examined.
        /// </summary>
        /// <param name="refEle"></param>
        /// <returns></returns>
        private bool IsOnDrawing(DbElement refEle)
        {
            // Diagrams and pages are paired by index position within the two arrays.
            DbElement[] diaArray = refEle.GetElementArray(m_DiagramRefAtt, m_DiagramEleType);
            int[] pageArray = refEle.GetIntegerArray(m_PageNumberAtt);
            int pgeUb = pageArray.GetUpperBound(0);
            for (int dn = diaArray.GetLowerBound(0);
                                 dn <= diaArray.GetUpperBound(0); dn++)
            {

                DbElement diaEle = (DbElement)diaArray.GetValue(dn);
                if (diaEle.IsNull || !diaEle.IsValid)
                    continue;
                string diagramName = diaEle.GetString(DbAttributeInstance.NAME);
                // Stored names are stripped of leading slashes the same way as the filter's own
                // name.
                while (diagramName.StartsWith("/"))
                    diagramName = diagramName.Substring(1);
                if (diagramName != m_DiagramName)
                    continue;

                if (m_PageNumber == -1)  // no specific page number
                    return true;


                // A diagram with no page at its index is skipped rather than read past the page
                // array.
                if (dn > pgeUb) continue;  // coding error - Should be an array the same size.

                if (pageArray[dn] == m_PageNumber)
                    return true;
            }
            return false;
        }
        #region Data

        string m_DiagramName;
        int m_PageNumber;
        DbAttribute m_DiagramRefAtt = DbAttributeInstance.DIAREF;
        DbAttribute m_PageNumberAtt = DbAttributeInstance.PAGE;
        DbElementType m_DiagramEleType = DbElementTypeInstance.SCDIAGRAM;

        #endregion
        
    }
}
