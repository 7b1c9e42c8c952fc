/* Stands in for imm32.dll, the Windows input-method library that Project.clsAPI.ChangeHalfKey calls through
   P/Invoke (Mono loads it as libimm32.so beside PE.exe). There is no Windows input method here: a window has
   no input context, so no input method is open and nothing is switched. */

void *ImmGetContext(void *hwnd) { return 0; }

int ImmGetOpenStatus(void *himc) { return 0; }

int ImmSetOpenStatus(void *himc, int open) { return 0; }

int ImmGetConversionStatus(void *himc, int *conversion, int *sentence) { return 0; }

int ImmSimulateHotKey(void *hwnd, int hotKey) { return 0; }
