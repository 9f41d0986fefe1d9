/*
 * An EZData context for one case, holding the case name and a reference to the study it belongs
 * to.
 */
using EZData;

public class CaseItem : Context 
{
    private readonly Property<string> _privateCaseNameProperty = new Property<string>();
    private CaseStudyItem m_case_study = null;

    public CaseItem( CaseStudyItem case_study )
    {
        m_case_study = case_study;
    }

    public string CaseName
    {
        set
        {
        }
    }
    
    public void set_case()
    {
    }
}
