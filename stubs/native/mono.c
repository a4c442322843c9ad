/* Stand-in for the patched Mono runtime's exports that DllCheck calls: no updatable assembly was loaded. */
int mono_hasUpdatableAssembly(void) { return 0; }
int mono_loadUpdatableAssembly_hasError(void) { return 0; }
int mono_loadUpdatableAssembly_errorCode(void) { return 0; }
