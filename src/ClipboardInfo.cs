/*
 * Holds a baseFile list and a flag.
 */
using System.Collections.Generic;

namespace SoldeMex
{
    public class ClipboardInfo
    {
        public void Clear()
        {
             // Clear empties only the list; m_bCut keeps its value.
             m_listFilePath.Clear();
        }
		
	public List<baseFile> m_listFilePath = new List<baseFile>();
        
        public bool m_bCut = false;
    }
}
