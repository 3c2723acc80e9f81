# make: the stand-in in stubs/ and the program; make test: the tests; make run: the program.
STUBS = $(CURDIR)/build/stubs
TEMPLATES = $(CURDIR)/build/templates
PROGRAM = bin/Release/net48/MainPage.exe
TESTS = tests/MainPage.Tests/bin/Release/net48/MainPage.Tests.dll
XUNIT = $(or $(NUGET_PACKAGES),$(HOME)/.nuget/packages)/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
HID_DEVICES ?= $(CURDIR)/stubs/devices.txt
XDG_TEMPLATES_DIR ?= $(TEMPLATES)
RUN = env LD_LIBRARY_PATH=$(STUBS) XDG_TEMPLATES_DIR=$(XDG_TEMPLATES_DIR) HID_DEVICES=$(HID_DEVICES) \
	$(if $(DISPLAY),,xvfb-run -a) mono

all: stubs program

stubs: stubs/standin.c
	mkdir -p $(STUBS) $(TEMPLATES)
	gcc -shared -fPIC -O2 -Wall -o $(STUBS)/libsetupapi.so stubs/standin.c -ldl
	for name in libhid.so libHID.so libkernel32.so libKernel32.so; do \
		ln -sf libsetupapi.so $(STUBS)/$$name; done
	cp $(STUBS)/libsetupapi.so $(TEMPLATES)/SnxHidLib.DLL

program:
	dotnet build MainPage.csproj -c Release

test: all
	dotnet build tests/MainPage.Tests/MainPage.Tests.csproj -c Release
	$(RUN) $(XUNIT) $(TESTS) -parallel none

run: all
	$(RUN) $(PROGRAM)

.PHONY: all stubs program test run
