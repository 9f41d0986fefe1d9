/*
 * An EZData context for one case study, holding its serialized data, its name, the current case's
 * name and a collection of CaseItem entries.
 */
using EZData;

public class CaseStudyItem : Context 
{
    private CaseStudyData m_data = null;
    private readonly Property<string> _privateStudyNameProperty = new Property<string>();
    private readonly Property<string> _privateCurrentCaseNameProperty = new Property<string>();
    private readonly Collection<CaseItem> _privateCaseList = new Collection<CaseItem>();

    /// <summary>
    /// CaseStudyData is a class, so the same object is kept, not a copy. Later changes to it, such
    /// as its chosen_case, show through here.
    /// </summary>
    public CaseStudyItem( CaseStudyData data )
    {
        m_data = data;
    }

    public string StudyName
    {
        set
        {
        }
    }

    public string CurrentCaseName
    {
        set
        {
        }
    }
    
    public void open_case_study()
    {
    }
    
    public void set_selected_case( CaseItem item )
    {
    }    
}
