-- PostgreSQL schema of the ERP tables the print master and the filter read and write.
create table tbl_print_master_settings (
    page_name text not null,
    usercode text not null default '',
    print_fields text,
    college_details text,
    page_settings text,
    isColor text,
    header_level text,
    footer_level text,
    header text,
    footer text,
    isocode text,
    Head_Style text,
    Body_Style text,
    Foot_Style text,
    with_header_no_row_pages integer,
    with_out_header_no_row_pages integer
);

create table tbl_print (
    page_name text not null,
    username text not null default '',
    columnname text not null,
    size text,
    headalign text,
    valuealign text,
    edittext text,
    reportname text
);

create table TextValTable (
    TextCriteria text not null,
    TextVal text
);
-- The print lock: '1' while a print is being made.
insert into TextValTable (TextCriteria, TextVal) values ('prtlk', '0');

create table Master_Settings (
    settings text not null,
    value text,
    group_code text,
    usercode text
);

create table Collinfo (
    college_code integer primary key,
    collname text,
    university text,
    affliatedby text,
    Address1 text,
    Address2 text,
    Address3 text,
    district text,
    State text,
    Pincode text,
    Phoneno text,
    Faxno text,
    Email text,
    Website text,
    principal_sign bytea,
    coe_signature bytea
);

create table Col_Hdr_Settings (
    Mod_Name text,
    college_code integer,
    Hdr_Name text,
    Hdr_Font_Size integer,
    Is_Bold text,
    Is_LeftLogo text,
    Is_RightLogo text
);

create table tbl_notification (
    viewrs text,
    College_Code integer,
    fileupload bytea
);

create table Degree (
    Degree_Code integer primary key,
    Dept_Code integer,
    Course_Id integer,
    college_code integer
);

create table Department (
    Dept_Code integer primary key,
    Dept_Name text,
    college_code integer,
    Head_Of_Dept text,
    dean_name text
);

create table course (
    Course_Id integer primary key,
    Course_Name text,
    college_code integer
);

create table staffmaster (
    staff_code text primary key
);

create table staffphoto (
    staff_code text,
    staffsign bytea
);

create table Semester_Schedule (
    degree_code integer,
    batch_year integer,
    semester integer,
    Sections text,
    class_advisor text,
    LastRec integer
);

-- The college the sign-in stand-in (Default.aspx) signs in to.
insert into Collinfo (college_code, collname, university, affliatedby, Address1, Address2, Address3, district, State, Pincode, Phoneno, Faxno, Email, Website)
values (1, 'Sample College of Engineering', 'Sample University', 'Approved by AICTE, Affiliated to Sample University', 'No. 1 College Road', 'Near Bus Stand', 'Sample City', 'Sample District', 'Tamil Nadu', '600001', '044-1234567', '044-7654321', 'office@college.example', 'www.college.example');
