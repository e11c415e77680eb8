/// <summary>
/// Holds named Stat values keyed by id; the setters first create a missing stat with value 0, so
/// callers never need to create it themselves.
/// </summary>
public class StatGroup {

	public string id;
	public SerializableDictionary<string, Stat> stats;

	public StatGroup() {
		stats = new SerializableDictionary<string, Stat>();
	}

	/// <summary>
	/// Overwrites any existing stat with the same id and returns the fresh one.
	/// </summary>
	public Stat createStat(string id) {
		Stat stat = new Stat(id, 0f);
		stats[id] = stat;
		return stat;
	}

	public void destroyStat(string id) {
		if (stats.ContainsKey(id)) {
			stats.Remove(id);
		}
	}

	public void setStat(string id, float value) {
		if (!stats.ContainsKey(id)) {
			createStat(id);
		}
		stats[id].valueF = value;
	}

	public void setStat(string id, string value) {
		if (!stats.ContainsKey(id)) {
			createStat(id);
		}
		stats[id].valueS = value;
	}

	public void setStat(string id, float value, statType type) {
		if (!stats.ContainsKey(id)) {
			createStat(id);
		}
		stats[id].valueF = value;
		stats[id].type = type;
	}

	public Stat getStat(string id) {
		if (stats.ContainsKey(id)) {
			return stats[id];
		}
		// A missing id gives a default Stat that is not stored, so writes to it are lost.
		return new Stat(id, 0f);
	}

	public Stat this[string key] {
		get {
			return getStat(key);
		}
	}
}
