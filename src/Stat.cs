/// <summary>
/// One stat: a number, a text and the type that tags how it combines.
/// </summary>
public class Stat {

	public string id;
	public float valueF;
	public string valueS;
	public statType type;

	/// <summary>
	/// Parameterless constructor required by XmlSerializer.
	/// </summary>
	public Stat() {
	}

	public Stat(string id, float value) {
		this.id = id;
		valueF = value;
	}
}
