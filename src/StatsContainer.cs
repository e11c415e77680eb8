/// <summary>
/// Groups StatGroups by id and routes each stat read or write to the right group. Writes create the
/// group on demand, and getStat does too. The indexer and getGroup return null for an unknown
/// group.
/// </summary>
public class StatsContainer {

	public SerializableDictionary<string, StatGroup> statGroups;

	public StatsContainer() {
		statGroups = new SerializableDictionary<string, StatGroup>();
	}

	public void createGroup(string id) {
		if (!statGroups.ContainsKey(id)) {
			statGroups[id] = new StatGroup();
		}
	}

	public StatGroup getGroup(string id) {
		if (statGroups.ContainsKey(id)) {
			return statGroups[id];
		}
		return null;
	}

	/// <summary>
	/// The three wrappers differ only in the statType they store with the value.
	/// </summary>
	public void setStat_Add(string groupID, string statID, float value) {
		setStat(groupID, statID, value, statType.additive);
	}

	public void setStat_Mul(string groupID, string statID, float value) {
		setStat(groupID, statID, value, statType.multiplicative);
	}

	public void setStat_Rep(string groupID, string statID, float value) {
		setStat(groupID, statID, value, statType.substitutive);
	}

	public void setStat(string groupID, string statID, float value, statType type) {
		if (!statGroups.ContainsKey(groupID)) {
			createGroup(groupID);
		}
		statGroups[groupID].setStat(statID, value, type);
	}

	public void setStatVal(string groupID, string statID, float value) {
		if (!statGroups.ContainsKey(groupID)) {
			createGroup(groupID);
		}
		// Leaves the stat's type as it was and changes only its float value, exactly as the float
		// setStat overload below does.
		statGroups[groupID].setStat(statID, value);
	}

	public void setStat(string groupID, string statID, float value) {
		if (!statGroups.ContainsKey(groupID)) {
			createGroup(groupID);
		}
		statGroups[groupID].setStat(statID, value);
	}

	public void setStat(string groupID, string statID, string value) {
		if (!statGroups.ContainsKey(groupID)) {
			createGroup(groupID);
		}
		statGroups[groupID].setStat(statID, value);
	}

	public Stat getStat(string groupID, string statID) {
		if (!statGroups.ContainsKey(groupID)) {
			// Reading creates an empty group as a side effect, but a missing stat still comes back
			// as an unstored default with value 0.
			createGroup(groupID);
		}
		return statGroups[groupID].getStat(statID);
	}

	public string getStatString(string groupID, string statID) {
		return getStat(groupID, statID).valueS;
	}

	public float getStatValue(string groupID, string statID) {
		return getStat(groupID, statID).valueF;
	}

	public StatGroup this[string key] {
		get {
			return getGroup(key);
		}
	}
}
