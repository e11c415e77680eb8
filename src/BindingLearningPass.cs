/*
 * Callback type taking a learning pass descriptor and an input entry, returning a bool.
 */
using UnityEngine;

public delegate bool BindingLearningPass(LearningPassDescriptor pass, InputEntry binding);
