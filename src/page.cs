namespace MovieData{

/// <summary>
/// One title found by a search, as listed in the Multiple dialog.
/// </summary>
public struct page{
	public string name, key, year;
	public bool tv;

	public override string ToString(){
		return name + " (" + year + ")";
	}
}
}
