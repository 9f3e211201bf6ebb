/// <summary>
/// Develop_None and Plan_TypeSelect equal NotProduct (0), so Plan_ItemSelect is 1 and those three
/// compare equal.
/// </summary>
public enum ProductStep
{
    NotProduct,
    Develop_None = NotProduct,
    Plan_TypeSelect = NotProduct,
    Plan_ItemSelect,
    Plan_TargetSelect,
    Production_MaterialSelect,
    Plan_ProjectName,
    Plan_Start,
    Plan_Planing,
    Plan_Result,
    Sell_SelectPlace,
    Sell_Start,
    Sell_Selling,
    Sell_Result,
    EndProduct
}
