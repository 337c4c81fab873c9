/*
 * A data holder whose constructor marks it as unassigned, with index -1 and both flags false.
 */
namespace Jeepers.Model
{
    public class Pathway
    {
        public Pathway()
        {
            m_iPwGB_Index = -1;
            m_bIsCornerstone = false;
            m_bRotate = false;
        }

        public int m_iPwGB_Index;

        public bool m_bIsCornerstone;

        public bool m_bRotate;
    }
}
